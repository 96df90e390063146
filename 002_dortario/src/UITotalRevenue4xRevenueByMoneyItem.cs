/*
 * Shows the quadruple-revenue store pack row and keeps its buy state current. The row is hidden
 * unless the store, its special-offer page and the quadruple-revenue subpage are all unlocked.
 * When visible, it shows the local price and swaps the buy button for a bought button once the
 * pack is owned. RefreshUI is called by the owning window and again when the purchase-success
 * event fires.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenue4xRevenueByMoneyItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenue4xRevenueByMoneyItem ui;

    protected override async ETTask OnAwake()
    {
        this.ui.BoughtBtn.AddListener(OnBoughtBtnClick);
    }

    protected override void OnDestroy()
    {
        
    }

    public void RefreshUI()
    {
        // All three unlocks must hold, and the && chain stops at the first one that is locked.
        var isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store) && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StorePageSpecialOffer) && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageQuadrupleRevenue);
        this.ui.gameObject.SetActive(isSystemUnlock);
        if (!isSystemUnlock) { return; }

        var isPurchased = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_quadruple_revenue_1);
        var storeCfg = StoreCfgHelper.GetProductBaseCfg(StoreProductEnum.ws_quadruple_revenue_1);
        this.ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_quadruple_revenue_1));

        // The two buttons are set from the same flag, so exactly one of buy and bought is visible.
        this.ui.BuyBtn_Image.gameObject.SetActive(!isPurchased);
        this.ui.BoughtBtn.gameObject.SetActive(isPurchased);
    }

    void OnBoughtBtnClick()
    {
        // Once the pack is owned, the bought button only shows a tip and never starts another
        // purchase.
        GameEntity.TipCtrl.Tip("Common_52");
    }

    [EventBinding("Event_Store_QuadrupleRevenue_Purchase_Succ")]
    void OnPurchaseSucc(BaseEventArgs args)
    {
        this.RefreshUI();
    }
}
