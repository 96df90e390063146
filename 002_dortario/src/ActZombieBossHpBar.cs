/*
 * A passive boss health bar: callers push the fill value and toggle the boss icon, and nothing
 * updates on its own. Slider.value clamps to the slider's range.
 */
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
public class ActZombieBossHpBar : UIElement
{
    [UIViewBinding]
    private uiActZombieBossHpBar ui;

    protected override async ET.ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void UpdateHpBar( float value)
    {
        ui.sliderHpBar.value = value;
    }

    public void SetBossIconShow(bool isShow)
    {
        ui.imgBossIcon.SetActive(isShow);
    }
}
