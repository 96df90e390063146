/*
 * Shows the current proficiency rank, a red dot when the shop proficiency level can be upgraded,
 * and a slider of progress toward the first upgrade material. The button opens the technic level
 * window. Level changes refresh the rank and progress, while material events and upgrade start or
 * end events refresh the dot and progress.
 */
using ET;
using Dortario.Framework;

public class UIUpgradeProcifiencyLvBtnItem : UIElement
{
    #region UI

    [UIViewBinding] private uiUIUpgradeProcifiencyLvBtnItem ui;

    #endregion

    #region UI事件

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(BtnUpgradeProcifiencyLv);
        // Registers the button as the destination for Tech fly animations.
        GameEntity.FlyAnim.SetAnimTarget(AnimTargetEnum.Tech, ui.Btn.transform);
        UpdateUI();
    }

    protected override void OnDestroy()
    {
    }
    #endregion

    #region 外部接口

    #endregion

    #region 更新UI
    void UpdateUI()
    {
        UpdateLv();
        UpdateRedDot();
        updateProgress();
    }

    /// <summary>
    /// 更新等级
    /// </summary>
    void UpdateLv()
    {
        var lv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        ui.txtProficiencyLv.SetText($"Rank {lv}");
    }

    /// <summary>
    /// 设置是否可升级
    /// </summary>
    void UpdateRedDot()
    {
        ui.imgRedDot.SetActive(BlueprintCfgHelper.IsShopProficiencyLvCanUpgrade());
    }
    #endregion
    #region OnClick事件处理

    void BtnUpgradeProcifiencyLv()
    {
        GameEntity.UICtrl.OpenWindow<UITechnicLevelWindow>();
    }
    #endregion

    #region 事件处理
    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_Change)]
    void OnProficiencyLvChange(BaseEventArgs args)
    {
        UpdateLv();
        updateProgress();
    }

    [EventBinding(GameEventDefines.Event_ProficiencyLvMaterialNumChanged)]
    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeStart)]
    [EventBinding(GameEventDefines.Blueprint_ProficiencyLv_UpgradeEnd)]
    void OnProficiencyMaterialChange(BaseEventArgs args)
    {
        UpdateRedDot();
        updateProgress();
    }
    #endregion

    void updateProgress()
    {
        var dataService = GameEntity.DataCtrl.Blueprint;
        var backpackSrv = GameEntity.BackpackCtrl;
        var cfg = BlueprintCfgHelper.GetShopProficiencyLvCfg(dataService.GetProficiencyLv());
        // Only the first required prop counts. Holding 30 of 120 needed gives 0.25, and holding
        // more than needed gives a ratio above 1.
        var hadCount = backpackSrv.GetPropsCount(cfg.UpgradeNeedPropIds[0]);
        // needCount is a double, so the division keeps the fraction instead of truncating.
        double needCount = cfg.UpgradeNeedPropNums[0];
        ui.PropProgress.SetValue((float)(hadCount / needCount));
    }
}
