/*
 * Runs three looping demonstrations, all started from OnAwake. A finger spine clicks while the
 * build button pulses, an arrow slides down and fades, and a shop-level bar fills from Lv.1 to
 * Lv.2. The arrow's local position is saved first so every loop can reset to it. Both DOTween
 * sequences are kept in fields and killed in OnDestroy. The finger loop instead reschedules itself
 * through TimerCtrl and stops once gameObject compares equal to null.
 */
using Dortario.Framework;
using DG.Tweening;
using ET;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIBuildGearResultTipWindow)]
public class UIBuildGearTipWindow : UIWindow
{
    [UIViewBinding] uiUIBuildGearTipWindow ui;
    Vector3 arrowOriginPos;
    Sequence arrowSeq;
    Sequence bottomSeq;

    protected override async ETTask OnAwake()
    {
        arrowOriginPos = ui.arrow.transform.localPosition;
        ui.spineExp.Play("start",0 ,true);

        TopAnim();
        ArrowAnim();
        BottomAnim();
    }

    protected override void OnDestroy()
    {
        arrowSeq?.Kill();
        bottomSeq?.Kill();
    }

    private void TopAnim()
    {
        if (gameObject == null)
        {
            return;
        }
        // Plays "click" once, then loops "idle", and schedules TopAnim again after a delay of 1,
        // which makes the cycle repeat.
        ui.spineFinger.Play("click", 0, false).OnComplete(_ =>
        {
            ui.spineFinger.Play("idle", 0, true);
            GameEntity.TimerCtrl.Delay(1, TopAnim, true);
        });
        void BtnAnim()
        {
            // Waits 0.2s, shrinks the button to 0.95 over 0.1s, then restores it over 0.1s, so the
            // press lines up with the click.
            ui.BtnBuild.transform.DOScale(0.95f, 0.1f).SetDelay(0.2f).OnComplete(() =>
            {
                ui.BtnBuild.transform.DOScale(1, 0.1f);
            });
        }
        BtnAnim();
    }

    private void ArrowAnim()
    {
        var s = arrowSeq = DOTween.Sequence();
        // The two opening callbacks restore full alpha and the saved position, undoing the
        // previous loop's fade and move.
        s.AppendCallback(() =>
        {
            ui.arrow.SetAlpha(1);
        });
        s.AppendCallback(() =>
        {
            ui.arrow.transform.localPosition = arrowOriginPos;
        });
        // Each loop lasts 1.3s: a 1s move down by 50 units, then a 0.3s fade to zero; SetLoops(-1)
        // repeats it forever.
        s.Append(ui.arrow.transform.DOLocalMoveY(arrowOriginPos.y - 50, 1f).SetEase(Ease.Linear));
        s.Append(ui.arrow.DOFade(0, 0.3f).SetEase(Ease.Linear));
        s.SetLoops(-1);
        s.Play();
    }

    private void BottomAnim()
    {
        var seq = bottomSeq = DOTween.Sequence();
        seq.AppendCallback(() =>
        {
            ui.Slider.value = 0;
        });
        seq.AppendCallback(() =>
        {
            ui.spineBar.Stop();
        });
        seq.AppendCallback(() =>
        {
            ui.txtShopLv.SetText("Lv.1 " + BlueprintCfgHelper.GetShopLvName(1));
        });
        // The bar fills from 0 to 1 in 1s, then the bar spine plays once and the label switches to
        // Lv.2.
        seq.Append(ui.Slider.DOValue(1, 1f).SetEase(Ease.Linear));
        seq.AppendCallback(() =>
        {
            ui.spineBar.Play("start", 0, false).OnComplete(_ =>
            {
                ui.spineBar.Stop();
            });
        });
        seq.AppendCallback(() =>
        {
            ui.txtShopLv.SetText("Lv.2 " + BlueprintCfgHelper.GetShopLvName(2));
        });
        // Join runs the scale-up together with the label change. One loop is 1 + 0.2 + 0.2 + 0.2 +
        // 1 = 2.6s: fill, grow, hold, shrink, pause.
        seq.Join(ui.txtShopLv.transform.DOScale(1.5f, 0.2f));
        seq.AppendInterval(0.2f);
        seq.Append(ui.txtShopLv.transform.DOScale(1f, 0.2f));
        seq.AppendInterval(1f);
        seq.SetLoops(-1);
        seq.Play();
    }
}
