/*
 * Runs the activity store page: a free chest block at the top, followed by sub-page sections for
 * the current terrain's store page. RefreshUI resets the scroll to the top and sets the chest icon
 * for the current activity scene. It then awaits creating and refreshing the sections, updates the
 * chest state, and rebuilds the layout. Only after that does it scroll to the requested section,
 * so child positions are final. The chest buttons either claim today's activity daily chest or
 * open the free chest detail, and several store events redraw only the chest block.
 */
using ET;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UIStoreOperationPageItem : UIElement
{
    [UIViewBindingAttribute]
    private uiUIStoreOperationPageItem ui;
    /// <summary>
    /// This list only grows. Sections that are not needed are hidden rather than removed, and all
    /// of them are destroyed in OnDestroy.
    /// </summary>
    private List<UIStoreSubTagItem> subPageItems = new List<UIStoreSubTagItem>();

    protected override async ETTask OnAwake()
    {
        // The page starts hidden; showing it is left to its owner.
        this.ui.gameObject.SetActive(false);
        // Btn is a plain Unity Button, so it uses onClick directly. Btn, FreeChestTipBtn and
        // FreeBtn all share one handler.
        this.ui.Btn.onClick.AddListener(this.OnFreeChestTipBtnClick);
        this.ui.WatchAdBtn.OverrideListener(() =>
        {
            StoreCfgHelper.ShowStoreProductDetailWindow(StoreProductEnum.ws_freechest_1);
        });
        this.ui.FreeChestTipBtn.AddListener(this.OnFreeChestTipBtnClick);
        this.ui.FreeBtn.AddListener(this.OnFreeChestTipBtnClick);
    }

    protected override void OnDestroy()
    {
        this.subPageItems.ForEach(d => d.Destroy());
    }

    public async ETTask RefreshUI(StoreSubPageEnum pageEnum = StoreSubPageEnum.None)
    {
        (this.ui.Content.transform as RectTransform).SetAnchoredPosY(0f);
        
        // The chest icon comes from the activity pay tag config for the current activity scene and
        // the ws_freechest_1 product.
        this.RefreshChestIcon();
        
        await this.RefreshSubPages();

        this.RefreshFreeChest();

        // The layout must be rebuilt here so the section anchored positions are up to date before
        // JumpToSubPage reads them.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.Content.transform as RectTransform);

        this.JumpToSubPage(pageEnum);
    }

    private void RefreshChestIcon()
    {
        var activityData = StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, StoreProductEnum.ws_freechest_1.ToString());
        this.ui.ChestIcon.SetSpritePath(activityData.IconPath);
    }

    private void JumpToSubPage(StoreSubPageEnum pageEnum)
    {
        // None means stay at the top.
        if( pageEnum == StoreSubPageEnum.None ) return ;
        // The loop does not break, so if several sections share an id, the last match sets the
        // position.
        foreach (var item in subPageItems)
        {
            if (item.Id == pageEnum)
            {
                (this.ui.Content.transform as RectTransform).SetAnchoredPosY(-(item.transform as RectTransform).anchoredPosition.y);
            }
        }
    }
    
    private async ETTask RefreshSubPages()
    {
        var pageCfg = StoreCfgHelper.GetStorePage(StoreCfgHelper.GetPageEnumByTerrainId());
        // RemoveAt(0) on the next line needs this list to hold at least one entry.
        var cfgList = pageCfg.GetAllCanShowSubPageCfgs();
        //remove freechest
        cfgList.RemoveAt(0);

        var subPageGroup = this.ui.ConsumablesSubTagGroupItem.transform;

        //create
        int needCreateCount = cfgList.Count - subPageGroup.childCount;
        // The count is compared with the group's child count. For example, 4 configs and 1
        // existing child create 3 sections. A zero or negative count creates none.
        for (int i = 0; i < needCreateCount; i++)
        {
            UIStoreSubTagItem subTagItem = await GameEntity.UICtrl.CreateElement<UIStoreSubTagItem>(subPageGroup, "Assets/ResBundles/Prefabs/UI/Store/UIStoreSubTagItem.prefab");
            this.subPageItems.Add(subTagItem);
        }

        //refresh
        for (int i = 0; i < this.subPageItems.Count; i++)
        {
            // Sections beyond the config count are deactivated so they can be reused later.
            this.subPageItems[i].SetActivatedState(i < cfgList.Count);

            if (i < cfgList.Count)
            {
                // Sections are refreshed one after another in config order, each awaited before
                // the next.
                await this.subPageItems[i].RefreshUI(cfgList[i]);
            }
        }

        // The page root is rebuilt because sections can change size after their refresh.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.transform as RectTransform);
    }

    private void RefreshFreeChest()
    {
        StoreDataService storeDataService = GameEntity.DataCtrl.StoreData;

        // A chest that can be received shows the ad button and the red dot. Otherwise the
        // countdown and the not-receivable marker are shown. FreeBtn depends only on whether
        // today's daily chest has been claimed.
        bool canReceiveFreeChest = storeDataService.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest_1);
        this.ui.FreeBoxCountDown.gameObject.SetActive(!canReceiveFreeChest);
        this.ui.WatchAdBtn.gameObject.SetActive(canReceiveFreeChest);
        this.ui.NotCanReceive.gameObject.SetActive(!canReceiveFreeChest);
        this.ui.FreeBtn.gameObject.SetActive(!GameEntity.DataCtrl.StoreData.IsTodayReceiveActivityDailyChest);
        this.ui.RedDot.gameObject.SetActive(canReceiveFreeChest);
        if (!canReceiveFreeChest)
        {
            TimeSpan countDownTime = storeDataService.GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_freechest_1);
            // The countdown text is set once per refresh; it changes again only when one of the
            // bound events triggers a redraw.
            ui.FreeBoxCountDown.SetText(TimeFormatUtils.ToString(countDownTime.TotalSeconds));
        }
    }

    private void OnFreeChestTipBtnClick()
    {
        // An unclaimed daily chest takes priority. Once it has been claimed, the same buttons open
        // the free chest detail window.
        if (!GameEntity.DataCtrl.StoreData.IsTodayReceiveActivityDailyChest)
        {
            GameEntity.Store.ReceiveActivityFreeChest();
        }
        else
        {
            StoreCfgHelper.ShowStoreProductDetailWindow(StoreProductEnum.ws_freechest_1);
        }
    }

    [EventBindingAttribute("Event_Store_NonePurchaseProduct_Receive_Succ")]
    [EventBindingAttribute("Event_Store_ActivityFreeChest_Update")]
    [EventBindingAttribute("Event_Store_ActivityFreeChest_Recoverd")]
    [EventBindingAttribute("Store_DataResetByTime")]
    [EventBindingAttribute("Event_ActivityStore_FreeChest_Received")]
    public void OnReceiveFreeProduct(BaseEventArgs args)
    {
        // Only the chest block is redrawn; sections and scroll position stay as they are.
        this.RefreshFreeChest();
    }
}
