/*
 * Shows a blinking highlight over a given UI image and closes itself once the blink is over or the
 * image is hidden. InitView sizes and places tipLight over the image, starts a DOTween sequence of
 * four fades, and registers an update callback keyed by this window's hash code that watches the
 * image. The window closes whenever the sequence is killed: by CheckToClose, or, under DOTween's
 * default auto-kill, when the fades finish. In both cases OnKill hides the light and calls
 * ToCloseWindow, which drops the keyed callback.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(129 + 500)]
public class UIImageBlinkTip : UIWindow
{
    [UIViewBinding]
    private uiUIImageBlinkTip ui;
    private Sequence seq;

    private const float OutlineWidth_X = 25;
    private const float OutlineWidth_Y = 35;

    private const float TipLight_AnimTime = 0.8f;
    private const float TipLight_ScaleMin = 0.95f;
    private const float TipLight_ScaleMax = 1.05f;
    private const float TipLight_AlphaMin = 0;
    private const float TipLight_AlphaMax = 1;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Image image, Color color)
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(GetHashCode().ToString(), false);
        ui.tipLight.SetActive(false);
        ui.tipLight.color = color;
        ui.tipLight.transform.position = image.transform.position;
        // The light is larger than the image by 25 and 35 units, so it frames it; a 100 by 40
        // image gives a 125 by 75 light.
        ui.tipLight.rectTransform.sizeDelta = new Vector2(image.rectTransform.rect.width + OutlineWidth_X, image.rectTransform.rect.height + OutlineWidth_Y);
        PlayTipLightAnim(ui.tipLight);
        GameEntity.TimerCtrl.AddUpdate(GetHashCode().ToString(), () => { CheckToClose(image); });
    }

    private void PlayTipLightAnim(Image tipLight)
    {
        // The previous sequence's OnKill is cleared before it is killed, so restarting the blink
        // does not close the window.
        seq?.OnKill(null).Kill();
        seq = DOTween.Sequence();
        seq.AppendCallback(() =>
        {
            tipLight.SetActive(true);
            tipLight.SetAlpha(TipLight_AlphaMin);
        });
        seq.Append(tipLight.DOFade(TipLight_AlphaMax, TipLight_AnimTime).SetEase(Ease.OutSine)); // Alpha 0-1
        seq.Append(tipLight.DOFade(TipLight_AlphaMin, TipLight_AnimTime).SetEase(Ease.InSine)); // Alpha 1-0
        seq.Append(tipLight.DOFade(TipLight_AlphaMax, TipLight_AnimTime).SetEase(Ease.OutSine)); // Alpha 0-1
        seq.Append(tipLight.DOFade(TipLight_AlphaMin, TipLight_AnimTime).SetEase(Ease.InSine)); // Alpha 1-0
        // Four fades of 0.8 each give 3.2 of blinking; this OnKill is the one place that hides the
        // light and closes the window.
        seq.OnKill(() =>
        {
            tipLight.SetActive(false);
            ToCloseWindow();
        });
        seq.Play();
    }

    private void CheckToClose(Image img)
    {
        // When the watched image is disabled or inactive, killing the sequence closes the window
        // through OnKill; while seq is null nothing happens.
        if (!img.enabled || !img.isActiveAndEnabled)
        {
            seq?.Kill();
        }
    }

    public override void ToCloseWindow()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(GetHashCode().ToString(), false);
        base.ToCloseWindow();
    }
}
