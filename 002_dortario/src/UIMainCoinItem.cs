/*
 * Shows the player's coin count in the main-screen currency bar, hidden while the CoinResColumn
 * system is locked. UpdateValue reads the count from the backpack and reruns on each money-change
 * event. SetAnimTarget sends coin fly animations, plus those of every DrawCoin-type prop, to the
 * same icon.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using dortario.game;


public class UIMainCoinItem : UICurrencyBaseItem
{

    [UIViewBinding]
    private uiUIMainCoinItem ui;
    public override CurrencyUIEnum CurrencyUI =>  CurrencyUIEnum.Coin;

    protected override async ETTask OnAwake()
    {
        // Only visibility is set here; the count and the animation targets are set through the
        // overrides below.
        RefreshUIActive();
    }

    protected override void OnDestroy()
    {
    }

    public override void SetAnimTarget()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.Coin, ui.CoinsTarget.transform);
        // Every prop of the DrawCoin type shares the coin icon as its landing point, so those
        // props also fly into the coin column.
        var propIds = GamePropCfgHelper.GetPropsByGamePropsType(GamePropsTypeEnum.DrawCoin);
        foreach (var propId in propIds)
        {
            GameEntity.FlyAnim.SetAnimTarget(propId, ui.CoinsTarget.transform);
        }
    }

    public override void UpdateValue()
    {
        ui.TotalCoins.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Coin));
    }

    private void RefreshUIActive()
    {
        var active = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.CoinResColumn);
        // SetActivatedState receives the unlock flag directly, so a locked column is deactivated.
        SetActivatedState(active);
    }
    
    [SystemStatusEventBinding(SystemIDEnum.CoinResColumn)]
    private void OnRefreshCoinColumnActive(BaseEventArgs args)
    {
        // Reruns the unlock check when CoinResColumn changes status, so the column appears once
        // the system unlocks.
        RefreshUIActive();
    }
    
    //当货币变化时触发
    [EventBinding("Event_Money_Change")]
    private void OnCurrencyChanged(BaseEventArgs args)
    {
        UpdateValue();
    }
    
    
}
