/*
 * A loading screen whose slider resets to 0.03 each time it is shown. It then tweens toward the
 * values passed to SetProgressValue using DOTween.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.GameLoadingWindow)]
public class GameLoadingWindow : UIWindow
{
    [UIViewBinding] private uiGameLoadingWindow ui;
    private float startSliderValue = 0.03f;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        ui.loadProgress.value = startSliderValue;
    }

    public void SetProgressValue(float sliderValue, float sliderDuration = 0.1f)
    {
        // Values below 0.03 snap the slider to 0.03 without a tween; for example, 0.01 shows as
        // 0.03.
        if (sliderValue < startSliderValue)
        {
            ui.loadProgress.value = startSliderValue;
            return;
        }

        ui.loadProgress.DOValue(sliderValue, sliderDuration);
    }
}
