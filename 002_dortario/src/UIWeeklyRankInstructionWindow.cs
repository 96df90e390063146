/*
 * Plays a staged reveal of the weekly-rank instructions each time the window is about to be shown.
 * Before the base show runs, it zeroes the scale of four instruction texts, three arrows and a tip
 * text. It then builds one DOTween sequence that pops them in order: instruction, arrow, next
 * instruction, ending with the tip. The sequence is kept in a field so that a repeated show can
 * stop the previous run before restarting.
 */
using UnityEngine;
using DG.Tweening;
using ET;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIWeeklyRankInstructionWindow)]
public class UIWeeklyRankInstructionWindow : UIWindow
{
    [UIViewBinding]
    private uiUIWeeklyRankInstructionWindow ui;

    /// <summary>
    /// Holds the running reveal sequence between shows, so the next OnBeforeShow can kill it before
    /// resetting scales.
    /// </summary>
    private Sequence sequence;

    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
       
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        // Kill(false) stops the old tweens where they are without jumping to their end values. The
        // scale resets below then start every element from zero again.
        sequence?.Kill(false);
        ui.Instruction1.rectTransform.localScale = Vector3.zero;
        ui.Instruction2.rectTransform.localScale = Vector3.zero;
        ui.Instruction3.rectTransform.localScale = Vector3.zero;
        ui.Instruction4.rectTransform.localScale = Vector3.zero;
        ui.Arrow1.rectTransform.localScale = Vector3.zero;
        ui.Arrow2.rectTransform.localScale = Vector3.zero;
        ui.Arrow3.rectTransform.localScale = Vector3.zero;
        ui.Tip_MyText.rectTransform.localScale = Vector3.zero;
        
        // Each instruction overshoots to 1.1 in 0.3s and settles to 1 in 0.1s, and each arrow and
        // the tip grow in 0.3s. All steps are appended, so they run one after another: 4 × 0.4 + 3
        // × 0.3 + 0.3 = 2.8 seconds in total.
        sequence = DOTween.Sequence()
            .Append(ui.Instruction1.rectTransform.DOScale(1.1f, 0.3f))
            .Append(ui.Instruction1.rectTransform.DOScale(1f, 0.1f))
            .Append(ui.Arrow1.rectTransform.DOScale(1f, 0.3f))
            .Append(ui.Instruction2.rectTransform.DOScale(1.1f, 0.3f))
            .Append(ui.Instruction2.rectTransform.DOScale(1f, 0.1f))
            .Append(ui.Arrow2.rectTransform.DOScale(1f, 0.3f))
            .Append(ui.Instruction3.rectTransform.DOScale(1.1f, 0.3f))
            .Append(ui.Instruction3.rectTransform.DOScale(1f, 0.1f))
            .Append(ui.Arrow3.rectTransform.DOScale(1f, 0.3f))
            .Append(ui.Instruction4.rectTransform.DOScale(1.1f, 0.3f))
            .Append(ui.Instruction4.rectTransform.DOScale(1f, 0.1f))
            .Append(ui.Tip_MyText.rectTransform.DOScale(1f, 0.3f));
        return base.OnBeforeShow(args);
    }
}
