/*
 * Follow-entity wrapper for a phase progress display: OnAwake creates it and starts its async
 * Awake without keeping the task, so later calls are not deferred until loading ends, and the
 * public methods forward phase-text visibility and the HP reset animation.
 */
using UnityEngine;
using Dortario.Framework;

public class ActTerrPhaseProgress_AutoFollow : SceneAutoFollowEntityBase
{
    ActTerrPhaseProgress m_progress;

    protected override void OnAwake()
    {
        base.OnAwake();
        m_progress = new ActTerrPhaseProgress();
        m_progress.Awake(gameObject).Coroutine();
    }

    protected override void OnDestroy()
    {
        m_progress.Destroy();
        base.OnDestroy();
    }

    public void HidePhaseTxt()
    {
        m_progress.HidePhaseTxt();
    }

    public void ShowPhaseTxt()
    {
        m_progress.ShowPhaseTxt();
    }

    public void PlayResetHpAnim(float duration)
    {
        m_progress.PlayResetHpAnim(duration);
    }
}
