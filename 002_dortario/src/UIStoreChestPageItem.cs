/*
 * Runs the chest store page: a free-chest block in the scroll content, plus one
 * UIStoreChestGroupItem for each showable sub-page of the BlueprintBox store page. The groups are
 * built lazily on the first RefreshUI. That call then refreshes the free chest and every group,
 * and can scroll to a sub-page. Store events refresh the free-chest block, while diamond and
 * language changes refresh the groups. All four free-chest buttons lead to the same click handler.
 */
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using static GameEventDefines;

public class UIStoreChestPageItem : UIElement
{
    [UIViewBinding]
    uiUIStoreChestPageItem ui;
    /// <summary>
    /// Keyed by sub-page config; Add throws if the same config would be built twice.
    /// </summary>
    Dictionary<StoreSubPageConfig, UIStoreChestGroupItem> subPageDatas =
        new Dictionary<StoreSubPageConfig, UIStoreChestGroupItem>();

    /// <summary>
    /// Maps a sub-page to the number of Content children that come before it, for JumpToSubPage.
    /// Sub-pages not listed here cannot be jumped to.
    /// </summary>
    Dictionary<StoreSubPageEnum, int> subPageIndex = new Dictionary<StoreSubPageEnum, int>()
    {
        {StoreSubPageEnum.FreeChest, 0},
        {StoreSubPageEnum.Chest, 1}
    };

    bool isInit = false;

    protected override async ETTask OnAwake()
    {
        // The page starts hidden; nothing in this class activates it again.
        ui.gameObject.SetActive(false);
        ui.Btn.onClick.AddListener(OnFreeChestTipBtnClick);
        ui.WatchAdBtn.OverrideListener(OnFreeChestTipBtnClick);
        ui.FreeChestTipBtn.AddListener(OnFreeChestTipBtnClick);
        ui.FreeBtn.AddListener(OnFreeChestTipBtnClick);
    }

    protected override void OnDestroy()
    {
        var groupItems = subPageDatas.Values.ToList();
        for (int i = 0; i < groupItems.Count; i++)
        {
            groupItems[i].Destroy();
        }
    }


    async ETTask Init()
    {
        var pageCfg = StoreCfgHelper.GetStorePage(StorePageEnum.BlueprintBox);
        var allSubPageCfgs = pageCfg.GetAllCanShowSubPageCfgs();
        // The first showable sub-page is dropped and gets no group. The list must hold at least
        // one entry, or RemoveAt throws.
        allSubPageCfgs.RemoveAt(0);
        for (int i = 0; i < allSubPageCfgs.Count; i++)
        {
            var groupItem = await GameEntity.UICtrl.CreateElement<UIStoreChestGroupItem>(ui.Content.transform,
                "Assets/ResBundles/Prefabs/UI/Store/UIStoreChestGroupItem.prefab");
            await groupItem.Init(allSubPageCfgs[i]);
            subPageDatas.Add(allSubPageCfgs[i], groupItem);
        }

        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content.transform as RectTransform);

        // Set only after every group is built and the layout has been rebuilt.
        isInit = true;
    }

    public async ETTask RefreshUI(StoreSubPageEnum subPage = StoreSubPageEnum.None)
    {
        (ui.Content.transform as RectTransform).SetAnchoredPosY(0);
        // The scroll position is reset to the top on every refresh, before the optional jump
        // below.
        if (!isInit)
        {
            await Init();
        }

        RefreshFreeChest();
        RefreshChestGroup();

        // None leaves the scroll at the top.
        if (subPage != StoreSubPageEnum.None)
        {
            JumpToSubPage(subPage);
        }
    }


    void RefreshFreeChest()
    {
        var storeData = GameEntity.DataCtrl.StoreData;
        var canReceive = storeData.IsCanReceiveFreeProduct(StoreProductEnum.ws_freechest);
        // The ad button and red dot show when the chest can be received, and the countdown and
        // not-receivable mark show otherwise. FreeBtn follows a separate flag and stays visible
        // until today's everyday free chest is received.
        ui.FreeBoxCountDown.gameObject.SetActive(!canReceive);
        ui.WatchAdBtn.gameObject.SetActive(canReceive);
        ui.NotCanReceive.gameObject.SetActive(!canReceive);
        ui.FreeBoxCountDown.gameObject.SetActive(!canReceive);
        ui.FreeBtn.gameObject.SetActive(!GameEntity.DataCtrl.StoreData.TodayIsReceiveEverydayFreeChest);
        ui.RedDot.gameObject.SetActive(canReceive);
        if (!canReceive)
        {
            //倒计时
            var time = storeData.GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_freechest);
            // The countdown text is written only when the chest cannot be received, from the
            // recover time's total seconds. It changes only when this method runs again.
            ui.FreeBoxCountDown.SetText(TimeFormatUtils.ToString(time.TotalSeconds));
        }
    }

    void RefreshChestGroup()
    {
        foreach (var groupItem in subPageDatas.Values)
        {
            groupItem.RefreshUI();
        }
    }

    void JumpToSubPage(StoreSubPageEnum subPage)
    {
        //找到这个页之前(不包括这个页)的所有大小
        if (!subPageIndex.ContainsKey(subPage))
            return;
        var stopIndex = subPageIndex[subPage];
        float height = 0;
        // For Chest, stopIndex is 1, so only child 0's height is summed. If that height is 260,
        // Content's anchoredPosition becomes (0, 260). FreeChest gives 0, so the view stays at the
        // top.
        for (int i = 0; i < stopIndex; i++)
        {
            var item = ui.Content.transform.GetChild(i).GetComponent<RectTransform>();
            height += item.rect.height;
        }

        ui.Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, height);
    }



    void OnWatchAdBtnClick()
    {
        GameEntity.Store.Buy(StoreProductEnum.ws_freechest, StorePriceEnum.None, true);
    }

    void OnFreeChestTipBtnClick()
    {
        // Until today's everyday free chest is taken, any of the buttons claims it. After that,
        // they open the free chest's detail window.
        if (!GameEntity.DataCtrl.StoreData.TodayIsReceiveEverydayFreeChest)
        {
            GameEntity.Store.ReceiveEverydayFreeChest();
            return;
        }
        StoreCfgHelper.ShowStoreProductDetailWindow(StoreProductEnum.ws_freechest);
    }

    [EventBinding(nameof(Event_Store_NonePurchaseProduct_Receive_Succ))]
    [EventBinding(nameof(Event_Store_FreeChest_Update))]
    [EventBinding(nameof(Event_Store_FreeChest_Recoverd))]
    [EventBinding(nameof(Event_Store_FreeChest_Received))]
    [EventBinding(nameof(Store_DataResetByTime))]
    public void OnReceiveFreeProduct(BaseEventArgs args)
    {
        // Any of these five store events re-evaluates the free-chest block.
        RefreshFreeChest();
    }

    [EventBinding(nameof(GameEventDefines.Event_Change_Language))]
    [EventBinding(nameof(Event_Diamond_Change))]
    public void OnDiamondCountChange(BaseEventArgs args)
    {
        // Names and affordability styles in every group are recomputed when the language or the
        // diamond count changes.
        RefreshChestGroup();
    }
}
