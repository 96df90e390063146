/*
 * Pops up a clickable bubble over a followed target. Awake caches the "kuang" frame, its coin
 * image and an optional ButtonPress, and the press calls whatever callback SetClickAction stored
 * last. Each OnInit replays a pop-in animation. Leaving the screen only disables the graphics, so
 * the bubble can come back without being rebuilt.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class CheckBubble:AutoFollowEntity
{
    #region 控件 
    private RectTransform animTrans;
    private Image coinImg;
    private ButtonPress btn;
    #endregion

    private Action clickAction = null;

    #region 函数
    protected override void OnAwake()
    {
        animTrans = transform.Find("kuang").GetComponent<RectTransform>();
        coinImg = animTrans.Find("Image").GetComponent<Image>();
        btn = animTrans.GetComponent<ButtonPress>();
        // The button is optional: with no ButtonPress no click is wired, and the view toggles skip
        // it.
        btn?.AddListener(OnClick);
        //限定大小
        RectSize = new Vector2(124, 124);
        AnchorPos =new Vector2(0.5f, 0.5f);
    }

    protected override void OnInScreenView()
    {
        if (btn != null) btn.image.enabled = true;
        coinImg.enabled = true;
    }

    protected override void OnOutScreenView()
    {
        if (btn != null) btn.image.enabled = false;
        coinImg.enabled = false;
    }

    protected override void OnInit()
    {
        if (animTrans != null)
        {
            animTrans.localPosition = new Vector3(0, 0, 0);
            animTrans.localScale = Vector3.one * 0.4f;
            // Killing running tweens first keeps a re-init from stacking a second move and scale
            // on the same transform.
            animTrans.DOKill();
            // From local y 0 at 0.4 scale, the frame rises to y 80 and grows to full size over 0.8
            // seconds, with an overshooting ease.
            animTrans.DOLocalMoveY(80, 0.8f).SetEase(Ease.OutBack);
            animTrans.DOScale(1, 0.8f).SetEase(Ease.OutBack);
        }
    }
    #endregion

    public void SetClickAction(Action clickAction)
    {
        this.clickAction = clickAction;
    }

    private void OnClick()
    {
        clickAction?.Invoke();
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }
}
