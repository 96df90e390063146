/*
 * Shows the permanent double-revenue store pack row. The row is hidden unless the store, its
 * special-offer page and the forever-double-revenue subpage are all unlocked. When visible, it
 * shows the local price and swaps the buy button for a bought button once the pack is owned.
 * RefreshUI runs from the owning window and on the matching purchase-success event.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenueDoubleRevenueByMoneyItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueDoubleRevenueByMoneyItem ui;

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
        var isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store) && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StorePageSpecialOffer) && GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.StoreSubPageForeverDoubleRevenue);
        this.ui.gameObject.SetActive(isSystemUnlock);
        if (!isSystemUnlock) { return; }

        var isPurchased = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_forever_double_revenue_1);
        var storeCfg = StoreCfgHelper.GetProductBaseCfg(StoreProductEnum.ws_forever_double_revenue_1);
        this.ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(StoreProductEnum.ws_forever_double_revenue_1));

        // One flag drives both buttons, so exactly one of buy and bought is visible.
        this.ui.BuyBtn_Image.gameObject.SetActive(!isPurchased);
        this.ui.BoughtBtn.gameObject.SetActive(isPurchased);
    }

    void OnBoughtBtnClick()
    {
        // Tapping the bought state only shows a tip.
        GameEntity.TipCtrl.Tip("Common_52");
    }

    [EventBinding("Event_Store_ForeverDoubleRevenue_Purchase_Succ")]
    void OnPurchaseSucc(BaseEventArgs args)
    {
        this.RefreshUI();
    }
}
