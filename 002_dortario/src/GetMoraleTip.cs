/*
 * Floats a morale change above a followed target. Awake caches the "kuang" frame and the first
 * image and text under it. Each OnInit replays a rise-and-grow pop-in, and going off screen only
 * disables the image and the text, so the object stays active. SetMorale writes the formatted
 * value.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

class GetMoraleTip : AutoFollowEntity
{
    #region 控件 
    private RectTransform animTrans;
    private Text text;
    private Image img;
    #endregion

    #region 函数
    protected override void OnAwake()
    {
        animTrans = transform.Find("kuang").GetComponent<RectTransform>();
        img = animTrans.GetComponentInChildren<Image>();
        text = animTrans.GetComponentInChildren<Text>();
        //限定大小
        RectSize = new Vector2(180, 60);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }

    protected override void OnInScreenView()
    {
        img.enabled = true;
        text.enabled = true;
    }

    protected override void OnOutScreenView()
    {
        img.enabled = false;
        text.enabled = false;
    }

    protected override void OnInit()
    {
        if (animTrans != null)
        {
            animTrans.localPosition = new Vector3(0, 0, 0);
            animTrans.localScale = Vector3.one * 0.4f;
            // Killing tweens first keeps a repeated OnInit from stacking; the frame then rises
            // from y 0 to 60 and scales from 0.4 to 1 over 0.8 seconds.
            animTrans.DOKill();
            animTrans.DOLocalMoveY(60, 0.8f).SetEase(Ease.OutBack);
            animTrans.DOScale(1, 0.8f).SetEase(Ease.OutBack);
        }
    }
    #endregion

    public void SetMorale(double value)
    {
        // Only positive values get a plus sign, so 5 shows as "+5". Zero and negative values show
        // as formatted.
        if (value>0)
        {
            text.SetText($"+{UnitUtils.ConvertCurrencyFormat(value)}");
        }
        else
        {
            text.SetText(UnitUtils.ConvertCurrencyFormat(value));
        }
        
    }
}
