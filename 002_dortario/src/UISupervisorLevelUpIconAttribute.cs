/*
 * Formats an attribute value into one text label and animates it: the label pops to 1.2 scale and
 * back while a second label floats up from the same spot, fading in then out. The refresh methods
 * only set text, and PlayTextAnim builds one DOTween sequence kept in a field so that each call
 * replaces the last.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class UISupervisorLevelUpIconAttribute: UIElement
{
    /// <summary>
    /// 绑定ui面板
    /// </summary>
    [UIViewBindingAttribute] private uiUISupervisorLevelUpIconAttribute ui;

    private Tween textTween;
    private Sequence textSeq;
    
    protected override async ETTask OnAwake()
    {
        
    }
    // 销毁
    protected override void OnDestroy()
    {

    }
    

    public void RefreshAttribute(double value)
    {
        var str = "+";
        str += UnitUtils.ConvertCurrencyFormatDynamic(value);

        ui.AttributeValue.SetText(str);
    }
    
    public void RefreshPercentageAttribute(double value)
    {
        var str = "x";
        // The value is treated as a fraction, so 0.25 is formatted from 25 and shown between x and
        // %.
        str += UnitUtils.ConvertCurrencyFormatDynamic(value * 100, false, false);
        str += "%";

        ui.AttributeValue.SetText(str);
    }
    
    public void PlayTextAnim(string animText)
    {
        // Killing the old sequence and resetting the scale stops a quick second call from starting
        // at a half-grown size.
        textSeq?.Kill();
        
        ui.AttributeValue.gameObject.transform.localScale = Vector3.one;
        textSeq = DOTween.Sequence();
        textSeq.Join(ui.AttributeValue.gameObject.transform.DOScale(Vector3.one * 1.2f, 0.25f).SetEase(Ease.OutBack));
        
        
        ui.AnimValue_MyText.SetText(animText);
        ui.AnimValue_MyText.rectTransform.anchoredPosition = ui.AttributeValue.rectTransform.anchoredPosition;
        ui.AnimValue_CanvasGroup.alpha = 0;
        
        textSeq.Join(ui.AnimValue_MyText.rectTransform.DOAnchorPosY(ui.AttributeValue.rectTransform.anchoredPosition.y + 60f, 1f));
        textSeq.Join(ui.AnimValue_CanvasGroup.DOFade(1, 0.5f));

        // Append waits for the one-second rise, so the shrink (1.0 to 1.25 s) and the fade-out
        // (1.0 to 1.5 s) close the sequence.
        textSeq.Append(ui.AttributeValue.gameObject.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack));
        textSeq.Join(ui.AnimValue_CanvasGroup.DOFade(0, 0.5f));
    }
}
