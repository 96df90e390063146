/*
 * Contract for an activity milestone object: a drop container, three auto-follow UI parts, and
 * calls for progress, skin, phase and HP animation.
 */
using UnityEngine;
using Dortario.Game;
using System;

public interface IActMilestone
{
    Transform DropTarget { get; }   // 接受下落物的容器
    /// <summary>
    /// A MonoBehaviour implementer meets this through its inherited transform property.
    /// </summary>
    Transform transform { get; }
    float UpgradePhaseAnimDuration { get; }

    ActTerrPhaseProgress_AutoFollow PhaseProgress { get; }
    ActMilestoneName_AutoFollow MilestoneName { get; }
    ActUpgradePhaseTips_AutoFollow UpgradePhaseTips { get; }

    void SetProgress(float value);
    void OnCameraStartMove();
    void SetSkin(int skinIndex, bool withFX = false,Action onComplete = null);
    /// <summary>
    /// onComplete defaults to null, so an implementer has to allow a call with no callback.
    /// </summary>
    void UpgradePhase(Action onComplete = null);
    void PlayResetHpAnim(float duration);
}
