/*
 * Shows the total revenue multiplier on the main screen as a percentage and opens the revenue
 * window on click. RefreshUI hides the element while the system is locked. Otherwise it multiplies
 * the revenue (excluding terrain upgrades) by the scene's lowest supervisor income, floored at 1.
 * It then converts the result to a percentage rounded to two decimals. Many income-related events
 * re-run RefreshUI.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;

public class UIMainTotalRevenueItem : UIElement
{
    [UIViewBinding] private uiUIMainTotalRevenueItem ui;

    protected override async ETTask OnAwake()
    {
        ui.TotalRevenueBtn.AddListener(OnTotalRevenueBtnClick);

        RefreshUI();
    }

    protected override void OnDestroy()
    {
    }

    private void RefreshUI()
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.TotalRevenue))
        {
            this.SetActivatedState(false);
            return;
        }

        this.SetActivatedState(true);

        double supervisorMultiply = GameEntity.Supervisor.GetCurrentSceneLowestSupervisorIncome();
        // For example, revenue 1.5 with supervisor income 0.8 uses a factor of 1, giving 1.5 × 1 ×
        // 100 = 150 before formatting.
        string displayValue = UnitUtils.ConvertCurrencyFormatDynamic(
            Math.Round(
                GameEntity.TotalRevenue.GetTotalRevenueNotContainTerrainUpgrade() * Math.Max(supervisorMultiply, 1) *
                100, 2), false);
        // A result that formats as "0" is shown as 100 instead.
        if (displayValue == "0")
        {
            displayValue = "100";
        }

        ui.TotalRevenue.SetText("×" + displayValue + "%");
    }

    /// <summary>
    /// 公司总收益按钮点击事件
    /// </summary>
    private void OnTotalRevenueBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UITotalRevenueWindow>();
    }

    /// <summary>
    /// World position of the button, used as the target for flying particles.
    /// </summary>
    public Vector3 GetDoubleRevenueParticleFlyTarget()
    {
        return ui.TotalRevenueBtn.transform.position;
    }

    [EventBinding("Event_OnTechnologyUpgraded")]
    [SystemStatusEventBinding(SystemIDEnum.TotalRevenue)]
    [EventBinding("AD_OnlineRevenueOpen")]
    [EventBinding("AD_OnlineRevenueOver")]
    [EventBinding("Event_Store_DoubleRevenuePayInDiamond_Exchange_Succ")]
    [EventBinding("Event_Store_DoubleRevenuePayInDiamond_CountDown_End")]
    [EventBinding("Event_Store_ForeverDoubleRevenue_Purchase_Succ")]
    [EventBinding("Event_Store_QuadrupleRevenue_Purchase_Succ")]
    [EventBinding("Event_Store_QuadrupleRevenue_PastDue")]
    [EventBinding("Blueprint_ShopRank_Change")]
    [EventBinding("Blueprint_Gear_DressedChange")]
    [EventBinding("Supervisor_StarUp")]
    [EventBinding("Supervisor_LevelUp")]
    private void OnRevenueChange(BaseEventArgs args)
    {
        RefreshUI();
    }
}
