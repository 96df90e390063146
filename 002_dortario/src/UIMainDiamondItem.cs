/*
 * Shows the diamond count in the main-screen currency bar, hidden while the DiamondResColumn
 * system is locked. The count comes from the backpack and refreshes on each diamond-change event.
 * SetAnimTarget sends diamond fly animations to the target image. The plus button asks the store
 * to open on a fixed diamond product and shows a tip when the store reports failure.
 */
using DG.Tweening;
using ET;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using dortario.game;


public class UIMainDiamondItem : UICurrencyBaseItem
{

    [UIViewBinding]
    private uiUIMainDiamondItem ui;

    public override CurrencyUIEnum CurrencyUI => CurrencyUIEnum.Diamond;

    protected override async ETTask OnAwake()
    {
        // The listener is added before visibility is set, so it is attached even while the column
        // is locked.
        ui.Btn.AddListener(OnAddDiamondBtnClick);
        RefreshUIActive();
    }

    protected override void OnDestroy()
    {
    }

    public override void SetAnimTarget()
    {
        GameEntity.FlyAnim.SetAnimTarget(PropsIdEnum.Diamond, ui.DiamondsTarget.transform);
    }

    public override void UpdateValue()
    {
        ui.TotalDiamonds.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond));
    }

    private void RefreshUIActive()
    {
        var active = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.DiamondResColumn);
        // A false unlock result deactivates the column.
        SetActivatedState(active);
    }

    //////// 点击事件响应
    /// <summary>
    /// 砖石加号按钮
    /// </summary>
    private void OnAddDiamondBtnClick()
    {
        // The button always targets the same product, ws_purchase_diamond_1, whatever the player's
        // balance.
        JumpToShop(StoreProductEnum.ws_purchase_diamond_1);
    }
    
    
    /// <summary>
    /// 跳转商店
    /// </summary>
    private void JumpToShop(StoreProductEnum productId)
    {
        // Store.JumpToShop reports success as a bool; false leads to the tip below, and true needs
        // nothing further here.
        var result = GameEntity.Store.JumpToShop(productId);
        if (!result)
        {
            GameEntity.TipCtrl.Tip("Tips_4", 600, 700);
        }
    }
    
    [SystemStatusEventBinding(SystemIDEnum.DiamondResColumn)]
    private void OnRefreshDiamondColumnActive(BaseEventArgs args)
    {
        // Reruns the unlock check when DiamondResColumn changes status, so the column appears once
        // the system unlocks.
        RefreshUIActive();
    }

    //当砖石变化时触发
    [EventBinding("Event_Diamond_Change")]
    private void OnCurrencyChanged(BaseEventArgs args)
    {
        // Redraws the count from the backpack on each diamond change.
        UpdateValue();
    }
}
