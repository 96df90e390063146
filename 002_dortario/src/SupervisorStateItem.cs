/*
 * Plays a pop, rise and fade animation on a label that reads StarUp or LevelUp. Each OnShow call
 * finishes any running sequence, resets the group's position and alpha, and builds a new DOTween
 * sequence kept in m_Sequence. OnDestroy kills that sequence so no tween outlives the element.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class SupervisorStateItem : UIElement
{
    [UIViewBinding]
    private uiSupervisorStateItem ui;
    private CanvasGroup canvasGroup;
    private Sequence m_Sequence;

    protected override async ETTask OnAwake()
    {
        
    }

    protected override void OnDestroy()
    {
        m_Sequence?.Kill();
        m_Sequence = null;
    }

    public void OnShow(bool isStarUp)
    {
        ui.Desc.text = isStarUp ? "StarUp" : "LevelUp";
        
        if (m_Sequence != null && m_Sequence.IsActive())
        {
            // Kill(true) completes the old sequence before killing it, so a quick second call
            // starts from a finished state.
            m_Sequence.Kill(true);
        }

        // Position and alpha are reset because a completed sequence leaves them at its end values.
        ui.CavansGroup_CanvasGroup.transform.localPosition = Vector3.zero;
        ui.CavansGroup_CanvasGroup.alpha = 1;
        
        m_Sequence = DOTween.Sequence();
        m_Sequence.Append(ui.CavansGroup_CanvasGroup.transform.DOPunchScale(Vector3.one * 1.2f, 0.5f));
        m_Sequence.Append(ui.CavansGroup_CanvasGroup.transform.DOLocalMoveY(ui.CavansGroup_CanvasGroup.transform.localPosition.y + 100,1));
        m_Sequence.AppendInterval(0.5f);
        // Join starts the one-second fade at the start of the half-second interval, which is right
        // after the rise: punch 0 to 0.5 s, rise 0.5 to 1.5 s, fade 1.5 to 2.5 s.
        m_Sequence.Join(ui.CavansGroup_CanvasGroup.DOFade(0,1f));
        m_Sequence.SetAutoKill(true);  
        m_Sequence.Play();
    }
}
