/*
 * Plays a pop-up for a raw material icon with a "+ count" label. OnShow resets the group's
 * position and opacity, then one DOTween sequence punches its scale, lifts it and fades it out. A
 * still-active sequence is killed first, so a replay starts from the reset pose and does not run
 * alongside the old tweens.
 */
using DG.Tweening;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.UI;

public class ConsumeRawmaterialItem : UIElement
{
    [UIViewBinding]
    private uiConsumeRawmaterialItem ui;
    Sequence m_Sequence;
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void OnShow(int rawmaterialId, int consumeNum)
    {
        ui.RawmaterialIcon.SetSpritePath(GatheringPointCfgHelper.GetRawmaterialCfg(rawmaterialId).Icon);
        ui.Num.text = string.Format("+ {0}", consumeNum);
        if (m_Sequence != null && m_Sequence.IsActive())
        {
            m_Sequence.Kill();
        }
        ui.CavansGroup_CanvasGroup.transform.localPosition = Vector3.zero;
        ui.CavansGroup_CanvasGroup.alpha = 1;
        m_Sequence = DOTween.Sequence();

        m_Sequence.Append(ui.CavansGroup_CanvasGroup.transform.DOPunchScale(Vector3.one * 1.2f, 0.5f));
        m_Sequence.Append(ui.CavansGroup_CanvasGroup.transform.DOLocalMoveY(ui.CavansGroup_CanvasGroup.transform.localPosition.y + 100, 1f));
        m_Sequence.AppendInterval(0.5f);
        // Join lines the 1 s fade up with the 0.5 s interval before it, so fading begins as soon
        // as the lift ends.
        m_Sequence.Join(ui.CavansGroup_CanvasGroup.DOFade(0, 1f));
        m_Sequence.SetAutoKill().Play();
    }
}
