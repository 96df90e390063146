/*
 * Pops up a clickable money bubble over a followed target. Awake caches the "kuang" frame, its
 * coin image and an optional ButtonPress, and the press calls whatever callback SetClickAction
 * stored last. Each OnInit replays a pop-in animation. Leaving the screen only disables the
 * graphics, so the bubble can come back without being rebuilt.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class MoneyBubble:AutoFollowEntity
{
    #region 控件 
    private RectTransform animTrans;
    private Image coinImg;
    private ButtonPress btn;
    #endregion

    private Action clickAction = null;
    int type;
    

    #region 函数
    protected override void OnAwake()
    {
        animTrans = transform.Find("kuang").GetComponent<RectTransform>();
        coinImg = animTrans.Find("Image").GetComponent<Image>();
        btn = animTrans.GetComponent<ButtonPress>();
        // The button is optional: with no ButtonPress no click is wired, and the view toggles skip
        // it.
        btn?.AddListener(OnGetMoney);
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
            // Killing tweens first keeps a repeated OnInit from stacking; from local y 0 at 0.4
            // scale, the frame rises to y 80 and reaches full size in 0.8 seconds.
            animTrans.DOKill();
            animTrans.DOLocalMoveY(80, 0.8f).SetEase(Ease.OutBack);
            animTrans.DOScale(1, 0.8f).SetEase(Ease.OutBack);
        }
    }
    #endregion

    /// <summary>
    /// 设置点击回调
    /// </summary>
    public void SetClickAction(Action clickAction, int type)
    {
        this.clickAction = clickAction;
        this.type = type;
    }

    private void OnGetMoney()
    {
        // Does nothing if no callback has been set.
        clickAction?.Invoke();
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }
}
