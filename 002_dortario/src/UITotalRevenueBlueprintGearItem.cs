/*
 * Shows one equipped gear slot inside the blueprint row. RefreshUI stores the gear's unique id and
 * fills the icon, the quality background and the income bonus from the gear data and its config.
 * Tapping the quality background looks the gear up again by the stored id and opens the gear
 * detail window for it.
 */
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenueBlueprintGearItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueBlueprintGearItem ui;
    /// <summary>
    /// Kept so the click handler reads the gear's current data instead of a copy taken at refresh
    /// time.
    /// </summary>
    int gearUniqueId;

    protected override async ETTask OnAwake()
    {
        this.ui.QualityBg.AddListener(OnShowTip);
    }

    protected override void OnDestroy()
    {

    }

    public void RefreshUI(int gearUniqueId)
    {
        this.gearUniqueId = gearUniqueId;
        // The id is stored before this check. A missing gear or config returns early and leaves
        // the slot's previous visuals in place.
        if (!GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUniqueId, out var gearInfo)) { return; }
        var gearCfg = BlueprintCfgHelper.GetGearCfg(gearInfo.GearId);
        if (gearCfg == null) { return; }
        var qualityCfg = EquipQualityCfgHelper.GetQualityCfg(gearInfo.Quality);
        this.ui.Icon.SetSpritePath(gearCfg.IconPath());
        this.ui.QualityBg.image.SetSpritePath(qualityCfg.BgPath);
        // The bonus is wrapped as "+value%", with the number formatted dynamically.
        this.ui.RevenueValue.SetText($"+{UnitUtils.ConvertCurrencyFormatDynamic(gearInfo.IncomeAdditionPercent)}%");
    }

    void OnShowTip()
    {
        // If the gear no longer exists when tapped, no window opens.
        if (GameEntity.DataCtrl.Blueprint.TryGetGearInfo(this.gearUniqueId, out var gearInfo))
        {
            GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>((win) =>
            {
                win.InitView(gearInfo, false);
            });
        }
    }
}
