/*
 * Plays a one-shot Spine animation that shows the current income bonus and the gain as
 * percentages, then closes. Each Play resets both texts to full alpha. The texts fade out over 0.2
 * when the animation's "appear" event fires, and the window closes when the animation completes.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using AnimationState = Spine.AnimationState;

[UIWindowConfigBinding(100 + 500 + 8)]
public class UIIncomeHoistWindow : UIWindow
{
    [UIViewBinding] uiUIIncomeHoistWindow ui;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void Play(double curIncomeAdditionPercent, double deltaPower)
    {
        // Kills fades left from an earlier Play so they cannot keep lowering the freshly reset
        // alpha.
        StopAnim();
        ui.txt1.SetAlpha(1);
        ui.txt2.SetAlpha(1);
        ui.txt1.SetText(UnitUtils.ConvertCurrencyFormat(curIncomeAdditionPercent, 2, false, false) + "%");
        ui.txt2.SetText("+" + UnitUtils.ConvertCurrencyFormat(deltaPower, 2, false, false) + "%");

        var entry = ui.Spine.Play("start_zhanli", 0, false);
        entry.OnComplete(_ =>
        {
            ui.Spine.Stop();
            ToCloseWindow();
        });
        entry.OnEvent("appear", () =>
        {
            ui.txt1.DOFade(0, 0.2f);
            ui.txt2.DOFade(0, 0.2f);
        });
    }

    private void StopAnim()
    {
        ui.txt1.DOKill();
        ui.txt2.DOKill();
    }
}
