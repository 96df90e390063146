#if !EXCLUDE_ACT

using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using MoreMountains.Feedbacks;
using UnityEngine;

[DisallowMultipleComponent]
[RequireComponent(typeof(Collider2D))]
public abstract class ActMilestoneNodeBase : MonoBehaviour, IActMilestone, IClickable
{
    protected GameObject m_GameObject;
    private ActTerrPhaseProgress_AutoFollow m_phaseProgress;
    private ActMilestoneName_AutoFollow m_milestoneName;
    private ActUpgradePhaseTips_AutoFollow m_upgradePhaseTips;

    [SerializeField] private Transform m_DropTarget;
    [SerializeField] private Transform m_PhaseProgressTarget;
    [SerializeField] private Transform m_MilestoneNameTarget;
    [SerializeField] private Transform m_UpgradePhaseTipsTarget;

    public Transform DropTarget => m_DropTarget;
    public ActTerrPhaseProgress_AutoFollow PhaseProgress => m_phaseProgress;
    public ActMilestoneName_AutoFollow MilestoneName => m_milestoneName;
    public ActUpgradePhaseTips_AutoFollow UpgradePhaseTips => m_upgradePhaseTips;

    protected bool m_CanSetProgress = true;

    public abstract float UpgradePhaseAnimDuration { get; }
    public abstract void SetProgress(float value);
    public abstract void OnCameraStartMove();
    public abstract void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null);

    #region IActMilestone

    Transform IActMilestone.transform => transform;

    #endregion

    protected virtual void Awake()
    {
        m_GameObject = gameObject;
        if (m_DropTarget == null || m_PhaseProgressTarget == null)
        {
            Debug.LogError("DropTarget or PhaseProgressTarget is null!");
            return;
        }

        m_CanSetProgress = true;
        GameEntity.ActivityTerrain.ActMilestoneSceneObject = this;
        InitProgress();
        m_GameObject.layer = LayerMask.NameToLayer("Clickable");
        InitMilestoneName();
        InitUpgradePhaseTip();
    }

    private void OnDestroy()
    {
        m_GameObject = null;
        GameEntity.ActivityTerrain.ActMilestoneSceneObject = null;
    }

    /// <summary>
    /// 土地膨胀阶段发生增长
    /// </summary>
    public virtual void UpgradePhase(Action onComplete = null)
    {
        SetSkin(ActTerrMilestoneCfgHelper.GetCurrentSkinIndex(), true, onComplete);
    }

    /// <summary>
    /// 播放重置hp动画
    /// </summary>
    public virtual void PlayResetHpAnim(float duration)
    {
        m_phaseProgress.PlayResetHpAnim(duration);
    }

    public void OnClick()
    {
        void OnConfirm()
        {
        }

        int curPhase = GameEntity.ActivityTerrain.GetCurPhase();
        var score = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.DataCtrl.ActivityTerrain.MilestoneScore,
            false, false);
        var targetScore = UnitUtils.ConvertCurrencyFormatDynamic(
            ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(curPhase), false, false);
        var tips = GameEntity.LanguageCtrl.GetById("UISetting_20", Language.Default);
        int terrId = GameEntity.Terrain.CurrentTerrainId;
        string key = ActivityTerrainCfgHelper.GetActivityTerrainCfg(terrId).ActMilestoneNodeTips;
        var content = GameEntity.LanguageCtrl.GetById(key, curPhase, score, targetScore);
        var leftText = GameEntity.LanguageCtrl.GetById("UISkipWindow_3", Language.Default);

        GameEntity.TipCtrl.CommonTipBox(tips, content, leftText, OnConfirm, 0.5f);
    }

    #region 私有

    private void InitProgress()
    {
        InitProgressAsync().Coroutine();
    }

    private void InitMilestoneName()
    {
        InitMilestoneNameAsync().Coroutine();
    }

    private void InitUpgradePhaseTip()
    {
        InitUpgradePhaseTipAsync().Coroutine();
    }

    private async ETTask InitProgressAsync()
    {
        if (m_phaseProgress == null)
        {
            m_phaseProgress = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<
                ActTerrPhaseProgress_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/ActTerrPhaseProgress.prefab",
                m_PhaseProgressTarget, float.PositiveInfinity, default, default, "Default");
        }
    }

    private async ETTask InitMilestoneNameAsync()
    {
        if (m_MilestoneNameTarget != null)
        {
            if (m_milestoneName == null)
            {
                m_milestoneName =
                    await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActMilestoneName_AutoFollow>(
                        "Assets/ResBundles/Prefabs/AutoFollow/ActMilestoneName.prefab",
                        m_MilestoneNameTarget, float.PositiveInfinity, default, default, "Default");
            }
        }
    }

    private async ETTask InitUpgradePhaseTipAsync()
    {
        if (m_upgradePhaseTips == null)
        {
            m_upgradePhaseTips =
                await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActUpgradePhaseTips_AutoFollow>(
                    "Assets/ResBundles/Prefabs/AutoFollow/ActUpgradePhaseTips.prefab", m_UpgradePhaseTipsTarget,
                    float.PositiveInfinity, default, default, "Default");
        }

        m_upgradePhaseTips.transform.SetActive(false);
    }

    #endregion
}
#endif
