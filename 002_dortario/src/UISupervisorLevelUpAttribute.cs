/*
 * One attribute row in the supervisor level-up view: a localized label plus a '+' value, shown
 * either as a formatted number or as a whole percentage. PlayTextAnim makes the value pop and
 * floats a separate text upward from it. SetQualityColor tints the label.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UISupervisorLevelUpAttribute : UIElement
{
    [UIViewBinding]
    private uiUISupervisorLevelUpAttribute ui;

    private Tween textTween;
    private Sequence textSeq;
    
    protected override async ETTask OnAwake()
    {
    
    }

    protected override void OnDestroy()
    {
        
    }

    public void RefreshAttribute(string attributeTextId, double value)
    {
        ui.AttributeText.SetTextID(attributeTextId);
        string valueStr = "+" + UnitUtils.ConvertCurrencyFormatDynamic(value);
        ui.AttributeValue.SetText(valueStr);
    }
    
    public void RefreshPercentageAttribute(string attributeTextId, double value)
    {
        ui.AttributeText.SetTextID(attributeTextId);
        // The value is a fraction, and P0 multiplies by 100 and rounds. So 0.25 shows as +25%,
        // with the spacing of the sign following the current culture.
        ui.AttributeValue.SetText("+" + value.ToString("P0"));
    }

    public void PlayTextAnim(string animText)
    {
        // Killing the running sequence and resetting the scale lets a quick second call restart
        // cleanly instead of starting from a half-grown value.
        textSeq?.Kill();
        ui.AttributeValue.gameObject.transform.localScale = Vector3.one;
        textSeq = DOTween.Sequence();
        // The value grows to 1.2x over 0.25 s while the floating text rises 60 units over 1 s and
        // fades in over 0.5 s. At 1 s, Append shrinks the value back over 0.25 s as the text fades
        // out, ending at 1.5 s.
        textSeq.Join(ui.AttributeValue.gameObject.transform.DOScale(Vector3.one * 1.2f, 0.25f).SetEase(Ease.OutBack));
    
        ui.AnimValue_MyText.SetText(animText);
        // The floating text starts invisible at the value's position, so it seems to rise out of
        // the value.
        ui.AnimValue_MyText.rectTransform.anchoredPosition = ui.AttributeValue.rectTransform.anchoredPosition;
        ui.AnimValue_CanvasGroup.alpha = 0;

        textSeq.Join(ui.AnimValue_MyText.rectTransform.DOAnchorPosY(ui.AttributeValue.rectTransform.anchoredPosition.y + 60, 1f));
        textSeq.Join(ui.AnimValue_CanvasGroup.DOFade(1f, 0.5f));
        
        textSeq.Append(ui.AttributeValue.gameObject.transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack));
        textSeq.Join(ui.AnimValue_CanvasGroup.DOFade(0f, 0.5f));
    }

    public void SetQualityColor(Color color)
    {
        Dortario.Framework.TextExtension.SetColor(ui.AttributeText, color);
    }
}
