/*
 * Floats a power gain above a followed target. Awake caches the "kuang" frame and the first image
 * and text under it. Each OnInit replays a rise-and-grow pop-in, and going off screen only
 * disables the image and the text. SetPower decides whether the tip shows at all.
 */
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

class GetPowerTip : AutoFollowEntity
{
    #region 控件 
    private RectTransform animTrans;
    private Text text;
    private Image coinImg;
    #endregion

    #region 函数
    protected override void OnAwake()
    {
        animTrans = transform.Find("kuang").GetComponent<RectTransform>();
        coinImg = animTrans.GetComponentInChildren<Image>();
        text = animTrans.GetComponentInChildren<Text>();
        //限定大小
        RectSize = new Vector2(180, 60);
        AnchorPos = new Vector2(0.5f, 0.5f);
    }

    protected override void OnInScreenView()
    {
        coinImg.enabled = true;
        text.enabled = true;
    }

    protected override void OnOutScreenView()
    {
        coinImg.enabled = false;
        text.enabled = false;
    }

    protected override void OnInit()
    {
        if (animTrans != null)
        {
            animTrans.localPosition = new Vector3(0, 0, 0);
            animTrans.localScale = Vector3.one * 0.4f;
            // Killing tweens first keeps a repeated OnInit from stacking; the frame then rises
            // from y 0 to 60 and scales from 0.4 to 1 over 0.8 seconds with an overshooting ease.
            animTrans.DOKill();
            animTrans.DOLocalMoveY(60, 0.8f).SetEase(Ease.OutBack);
            animTrans.DOScale(1, 0.8f).SetEase(Ease.OutBack);
        }
    }
    #endregion

    public void SetPower(double value)
    {
        // Positive gains show the tip with a plus sign. Zero or negative values deactivate the
        // whole tip, though the text is still written.
        if (value>0)
        {
             gameObject.SetActive(true);
            text.text = $"+{UnitUtils.ConvertCurrencyFormat(value)}";
            
        }
        else
        {
           gameObject.SetActive(false);
            text.text = UnitUtils.ConvertCurrencyFormat(value);
        }
        
    }
}
