/*
 * Pops up a power increase. Play shows the current value and the gain, both formatted by
 * ConvertCurrencyFormatDynamic, and plays the "start_zhanli" skeleton animation. Its "appear"
 * event fades the texts, and its completion stops the skeleton and closes the window.
 */
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;
using Spine.Unity;

[UIWindowConfigBinding((int)UIWindowEnum.PowerHoistWindow)]
public class UIPowerHoistWindow : UIWindow
{
    [UIViewBinding] private uiUIPowerHoistWindow ui;
    protected override async ET.ETTask OnAwake()
    {
        
    }

    //当该界面被舍弃的时候触发

    protected override void OnDestroy()
    {
    }

    public void Play(double curPower,double deltaPower)
    {
        // Clears fades from a previous Play, so the alpha reset below is not overridden by an old
        // tween.
        StopAnim();
        ui.txt1.SetAlpha(1);
        ui.txt2.SetAlpha(1);
        ui.txt1.SetText(UnitUtils.ConvertCurrencyFormatDynamic(curPower));
        ui.txt2.SetText("+"+UnitUtils.ConvertCurrencyFormatDynamic(deltaPower));
        var entry = ui.Spine.Play("start_zhanli");
        entry.OnComplete(_ =>
        {
            ui.Spine.Stop();
            ToCloseWindow();
        });
        entry.OnEvent("appear", () =>
        {
            ui.txt1.DOFade(0,0.2f);
            ui.txt2.DOFade(0,0.2f);
        });
    }

    private  void StopAnim()
    {
        ui.txt1.DOKill();
        ui.txt2.DOKill();
    }
}
