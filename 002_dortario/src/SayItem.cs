/*
 * Shows a speech bubble with optional text and an optional emoji. OnAwake clears the content and
 * builds a reusable, paused pop-in sequence. PlayAnimation plays that sequence forward to open or
 * backward to close, and finishes when the sequence completes. UpdateContent and UpdateImage each
 * hide their part when given an empty string. A shown emoji gets its own one-shot wobble tween.
 */
using ET;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;
using Image = UnityEngine.UI.Image;

public class SayItem : UIElement
{
    [UIViewBinding]
    private uiSayItem ui;

    ///最终动画以这个为准
    private Sequence m_Sequence;

    private const float m_SequenceDuration = 0.5f;

    protected override async ETTask OnAwake()
    {
        ui.Content.text = string.Empty;
        ui.Emoji_Image.sprite = null;
        if (m_Sequence != null && m_Sequence.IsActive())
        {
            m_Sequence.Kill(false);
            m_Sequence = null;
        }
        m_Sequence = DOTween.Sequence();
        // The bubble grows from zero to 1.2 in 0.3 s, then settles to 1 in 0.2 s with an overshoot
        // ease, 0.5 s in total.
        m_Sequence.Append(ui.Say.transform.DOScale(Vector2.one * 1.2f, 0.3f).ChangeStartValue(Vector2.zero));
        m_Sequence.Append(ui.Say.transform.DOScale(Vector2.one, 0.2f).SetEase(Ease.OutBack));
        // Kept alive and paused so PlayAnimation can replay it any number of times in either
        // direction.
        m_Sequence.SetAutoKill(false);
        m_Sequence.Pause();
    }

    protected override void OnDestroy()
    {
    }

    public async ETTask PlayAnimation(bool isOpen)
    {
        var tcs = ETTask.Create();
        // Each call sets a new completion callback in place of the previous one.
        m_Sequence.OnComplete(() =>
        {
            tcs.SetResult();
        });
        
        // A negative time scale runs the sequence backward; Goto with andPlay true jumps to the
        // start when opening or to the end when closing and plays from there.
        m_Sequence.timeScale = isOpen? 1f : -1f;
        m_Sequence.Goto(isOpen? 0 : m_Sequence.Duration(), true);

        await tcs;
    }

    private void Rebuild()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Say.transform as RectTransform);
    }

    public void UpdateContent(string content)
    {
        // Empty content hides the text node without clearing its previous text.
        if (content.Equals(string.Empty))
        {
            ui.Content.gameObject.SetActive(false);
            return;
        }

        if (!ui.Content.gameObject.activeSelf)
        {
            ui.Content.gameObject.SetActive(true);
        }
        ui.Content.text = content;
        // The layout is rebuilt now so the bubble resizes to the new text at once.
        Rebuild();
    }

    public void UpdateImage(string path)
    {
        var image = ui.Emoji_Image;
        if (path.Equals(string.Empty))
        {
            image.gameObject.SetActive(false);
            return;
        }

        image.gameObject.SetActive(true);
        image.SetSpritePath(path);
        // Resets the emoji to an identity pose as the starting point of the wobble below.
        image.transform.localScale = Vector3.one;
        image.transform.localEulerAngles = Vector3.zero;
        
        // Waits 0.5 s, grows to 1.2, punches 30 degrees about the z axis, then scales back to 1,
        // about 1.5 s in total.
        var sequence = DOTween.Sequence();
        sequence.AppendInterval(0.5f);
        sequence.Append(image.transform.DOScale(Vector2.one * 1.2f, 0.3f));
        sequence.Append(image.transform.DOPunchRotation(Vector3.forward * 30, 0.5f, 10, 1));
        sequence.Append(image.transform.DOScale(Vector3.one, 0.2f));
        sequence.SetAutoKill(true);
        sequence.Play();
    }

    /// <summary>
    /// Hides the text node and leaves its content untouched, just as an empty UpdateContent does.
    /// </summary>
    public void HideText()
    {
        ui.Content.SetActive(false);
    }
}
