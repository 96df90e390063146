/*
 * Shows a localized talk bubble above a follow entity: OnAwake caches the frame image and text and
 * sets a 250x60 rect with a centered anchor, and the screen-view callbacks enable or disable both
 * components together.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using MoreMountains.Feedbacks;
using ET;

/// <summary>
/// 门卫对话
/// </summary>
class AutoFollowTalkBubble : AutoFollowEntity
{
    private Image bg;
    private Text talkText;
    private string id;

    protected override void OnAwake()
    {
        bg = transform.Find("kuang").GetComponent<Image>();
        talkText = transform.Find("kuang/talkText").GetComponent<Text>();
        RectSize = new Vector2(250,60);
        AnchorPos = new Vector2(0.5f,0.5f);
    }

    protected override void OnInScreenView()
    {
        bg.enabled = true;
        talkText.enabled = true;
    }
    
    protected override void OnOutScreenView()
    {
        bg.enabled = false;
        talkText.enabled = false;
    }

    public void SetTextID(string id)
    {
        this.id = id;
        // The null check lets SetTextID run before OnAwake; in that case the id is stored, but no
        // text is applied.
        if (talkText != null)
        {
            talkText.text = GameEntity.LanguageCtrl.GetById(id);
        }
    }
}
