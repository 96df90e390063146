/*
 * Speech bubble over a scene object that opens, shows an emoji or sprite, types text one letter at
 * a time and then hides after a delay. Each OnShow awaits the view's opening animation, then the
 * image step, then the text step, so the stages run strictly in order. The text step hides the
 * bubble at once for duration 0 and schedules the base Hide through a one-shot timer for a
 * positive duration. A negative duration leaves the bubble up. A shared StringBuilder holds the
 * text typed so far.
 */
using System.Text;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SayItem_AutoFollow : SceneAutoFollowEntityBase
{
    private SayItem m_SayItem;
    /// <summary>
    /// Reused across calls and cleared at the start of each typing run.
    /// </summary>
    private StringBuilder sb = new StringBuilder();

    protected override void OnAwake()
    {
        base.OnAwake();
        m_SayItem = new SayItem();
        m_SayItem.Awake(gameObject, null);
    }

    public async ETTask OnShow(string content, float duration = 1f, EmojiType emojiType = EmojiType.None)
    {
        await m_SayItem.PlayAnimation(true);
        await DisplayEmoji(emojiType);
        await DisplayContentEndWithAnimation(content, duration);
    }
    
    public async ETTask OnShow(string content, string spritePath, float duration = 1f)
    {
        await m_SayItem.PlayAnimation(true);
        await DisplaySprite(spritePath);
        await DisplayContentEndWithAnimation(content, duration);
    }

    public async ETTask OnShow(EmojiType emojiType, float duration = 1f, bool withBackground = false, bool needFade = true)
    {
        await m_SayItem.PlayAnimation(true);
        await DisplayEmoji(emojiType);
        await DisplayContentEndWithAnimation(string.Empty, duration, needFade);
    }

    public async ETTask OnShow(EmojiType emojiType, float duration = 1f )
    {
        await m_SayItem.PlayAnimation(true);
        await DisplayEmoji(emojiType);
        // This overload hides the text instead of typing an empty string, then applies the same
        // duration rule itself.
        m_SayItem.HideText();
        if (duration == 0f)
        {
            Hide();
        }
        else if (duration > 0)
        {
            // The timer key is built from the type name and hash code, so it is per instance; the
            // timer fires once, after duration seconds.
            GameEntity.TimerCtrl.AddTimer(
                $"{GetType().Name}_{GetHashCode()}",
                duration,
                1,
                base.Hide);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_SayItem.Destroy();
    }

    private async ETTask DisplayContent(string content, bool needFade = true)
    {
        // Without fading, the full text is written first and the letter-by-letter typing still
        // follows.
        if (!needFade)
        {
            m_SayItem.UpdateContent(content);
        }

        sb.Length = 0;
        // Empty content leaves the text as it was set before and returns at once.
        if (content.Length == 0)
        {
            return;
        }

        foreach (var letter in content)
        {
            sb.Append(letter);
            m_SayItem.UpdateContent(sb.ToString());

            // At 0.05 s per letter, a 20-letter line takes about 1 s before the hide delay begins.
            await new WaitForSeconds(0.05f);
        }
    }

    private async ETTask DisplayEmoji(EmojiType emojiType)
    {
        string emojiPath = string.Empty;
        // EmojiType.None and any unlisted value leave the path empty, and it is passed to
        // UpdateImage as is.
        switch (emojiType)
        {
            case EmojiType.Smile:
                emojiPath = "Assets/ResBundles/UITextures/Emoji/Icon_Main_Mood3.png";
                break;
            case EmojiType.Happy:
                emojiPath = "Assets/ResBundles/UITextures/Emoji/Icon_Main_Mood4.png";
                break;
            case EmojiType.Anger:
                emojiPath = "Assets/ResBundles/UITextures/Emoji/Icon_Main_Mood1.png";
                break;
            case EmojiType.Cry:
                emojiPath = "Assets/ResBundles/UITextures/Emoji/Icon_Main_Mood2.png";
                break;
        }

        m_SayItem.UpdateImage(emojiPath);
    }

    private async ETTask DisplaySprite(string spritePath)
    {
        m_SayItem.UpdateImage(spritePath);
    }

    private async ETTask DisplayContentEndWithAnimation(string content, float duration, bool needFade = true)
    {
        await DisplayContent(content, needFade);

        // A negative duration keeps the bubble up until something else hides it.
        if (duration < 0f)
        {
        }
        else if (duration == 0f)
        {
            Hide();
        }
        else
        {
            GameEntity.TimerCtrl.AddTimer(
                $"{GetType().Name}_{GetHashCode()}",
                duration,
                1,
                base.Hide);
        }
    }
}
