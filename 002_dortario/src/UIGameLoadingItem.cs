/*
 * Shows a loading progress bar that starts at a small floor value and is hidden on awake. Later
 * values are tweened toward with DOTween.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIGameLoadingItem : UIElement
{
    [UIViewBinding]
    private uiUIGameLoadingItem ui;
    private float startSliderValue = 0.03f;

    protected override async ETTask OnAwake()
    {
        ui.loadProgress.value = startSliderValue;

        ui.SetActive(false);
    }

    protected override void OnDestroy()
    {

    }

    public void SetProgressValue(float sliderValue, float sliderDuration = 0.3f)
    {
        // Values below the floor snap straight to it with no tween. For example, 0 becomes 0.03,
        // which keeps a sliver of bar visible.
        if (sliderValue < startSliderValue)
        {
            ui.loadProgress.value = startSliderValue;
            return;
        }

        ui.loadProgress.DOValue(sliderValue, sliderDuration);
    }


}
