/*
 * Shows a window telling the player how many diamonds are needed and offers a rewarded video to
 * get them. RefreshUI stores the needed amount and writes it into the title; the ad button passes
 * that stored amount to GameEntity.ADReward.ReplenishDiamond and then closes the window.
 */
using ET;
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 钻石不足
/// </summary>
[UIWindowConfigBinding((int)UIWindowEnum.UIDiamondNotEnoughWindow)]
public class UIDiamondNotEnoughWindow : UIWindow
{
    [UIViewBinding]
    private uiUIDiamondNotEnoughWindow ui;

    private GuardDouble diamondData;

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(OnCloseBtnClick);
        ui.WatchAdBtn.SetVideoType(ETVideoType.replenish_gem);
        ui.WatchAdBtn.AddListener(OnWatchAdBtnClick);
    }

    protected override void OnDestroy()
    {

    }

    public void RefreshUI(GuardDouble needDiamondCount)
    {
        diamondData = needDiamondCount;
        ui.Title.SetTextID("UIDiamondNotEnoughWindow_1", UnitUtils.ConvertCurrencyFormatDynamic(needDiamondCount.Value));
    } 

    private void OnCloseBtnClick()
    {
        ToCloseWindow();
    }

    /// <summary>
    /// RefreshUI must have run first, since this handler reads the amount stored in diamondData.
    /// </summary>
    private void OnWatchAdBtnClick()
    {
        GameEntity.ADReward.ReplenishDiamond(diamondData.Value);
        ToCloseWindow();
    }
}
