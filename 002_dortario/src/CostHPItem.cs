/*
 * Shows a floating "-amount" number. OnShow places the text at a random point within 100 units of
 * the centre. A DOTween sequence then grows it from zero to 1.2 and back to 1, holds it for a
 * second, and moves it up while it fades out. An optional callback runs when the sequence
 * finishes.
 */
using DG.Tweening;
using Dortario.Framework;
using System;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class CostHPItem : UIElement
{
    [UIViewBinding]
    private uiCostHPItem ui;
    Sequence m_Sequence;
    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }

    public void OnShow(double costHp, Action onCompleted = null)
    {
        ui.Num_CanvasGroup.alpha = 1;
        ui.Num_Text.transform.localPosition = UnityEngine.Random.insideUnitCircle * 100f;
        ui.Num_Text.text = "-" + UnitUtils.ConvertCurrencyFormatDynamic(costHp);

        if (m_Sequence != null && m_Sequence.IsPlaying())
        {
            m_Sequence.Kill();
            m_Sequence = null;
        }
        m_Sequence = DOTween.Sequence();

        m_Sequence.Append(ui.Num_Text.transform.DOScale(Vector3.one * 1.2f, 0.3f).ChangeStartValue(Vector2.zero));
        m_Sequence.Append(ui.Num_Text.transform.DOScale(Vector3.one, 0.2f));
        m_Sequence.AppendInterval(1f);
        // DOLocalMoveY targets the absolute local y 200, so the distance travelled depends on the
        // random start point.
        m_Sequence.Append(ui.Num_Text.transform.DOLocalMoveY(200, 0.5f));
        m_Sequence.Join(ui.Num_CanvasGroup.DOFade(0, 0.5f));
        if (onCompleted != null)
        {
            m_Sequence.AppendCallback(onCompleted.Invoke);
        }

        m_Sequence.SetAutoKill();
    }
}
