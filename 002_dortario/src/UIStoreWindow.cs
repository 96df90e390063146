/*
 * Builds and runs the store window, which has a row of tab labels (each in a normal and a selected
 * form) and one page per store page type, created on demand. InitView first runs InitData, which
 * collects the page types from the enum and sorts them. InitData then creates or reuses label
 * pairs and records each page in storePages. ShowPage checks that the chosen page may be shown and
 * resizes the labels so the selected one is wider. RefreshPage then activates that page and
 * refreshes it. Created pages are cached in pagesCacheDic and reused, and bound game events
 * refresh the red dots and the current page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIStoreWindow)]
public class UIStoreWindow : UIWindow
{
    [UIViewBinding]
    private uiUIStoreWindow ui;

    /// <summary>
    /// Page objects created so far, keyed by page type. CreateStorePage fills this, and OnDestroy
    /// destroys every entry.
    /// </summary>
    private Dictionary<StorePageEnum, UIElement> pagesCacheDic = new Dictionary<StorePageEnum, UIElement>();
    /// <summary>
    /// This list and labelSelectItems are kept in matching order: in InitData, index b of each list
    /// belongs to the same page.
    /// </summary>
    private List<UIStoreLabelItem> labelItems = new List<UIStoreLabelItem>();
    private List<UIStoreLabelSelectItem> labelSelectItems = new List<UIStoreLabelSelectItem>();
    /// <summary>
    /// Links each page object to its two labels. RefreshLabelState and RefreshTagRedDot iterate
    /// this dictionary, not pagesCacheDic.
    /// </summary>
    private Dictionary<StorePageEnum, UIStorePageData> storePages = new Dictionary<StorePageEnum, UIStorePageData>();

    /// <summary>
    /// ShowPage sets this after refreshing the labels, and OnDayChange refreshes this page again.
    /// </summary>
    private StorePageEnum currSelectedPage;
    public StorePageEnum CurrSelectedPage => currSelectedPage;

    private bool isFirst;

    protected override async ETTask OnAwake()
    {
    }

    /// <summary>
    /// Labels are destroyed through the two lists, not through the storePages entries, which point
    /// to the same label objects.
    /// </summary>
    protected override void OnDestroy()
    {
        labelItems.ForEach(d => d.Destroy());
        labelItems.Clear();
        labelSelectItems.ForEach(d => d.Destroy());
        labelSelectItems.Clear();

        foreach (var uiElement in pagesCacheDic.Values)
        {
            uiElement.Destroy();
        }
    }

    /// <summary>
    /// Builds the tab row from every page type except None and values of 100 or more. The types are
    /// sorted, and each is paired with the label at the same index.
    /// </summary>
    private async ETTask InitData()
    {
        List<StorePageEnum> storePageEnums = new List<StorePageEnum>();
        foreach (var val in Enum.GetValues(typeof(StorePageEnum)))
        {
            var se = (StorePageEnum)val;
            if (se != StorePageEnum.None && (int)se < 100)
                storePageEnums.Add((StorePageEnum)val);
        }

        // Negating the comparison puts higher SortWeights first. For example, weights 5, 20 and 10
        // give the order 20, 10, 5.
        storePageEnums.Sort((l, r) =>
        {
            StorePageConfig rp = StoreCfgHelper.GetStorePage(l);
            StorePageConfig lp = StoreCfgHelper.GetStorePage(r);
            return -rp.page.SortWeights.CompareTo(lp.page.SortWeights);
        });

        // Only the shortfall is created. With 6 page types and 4 children already under Labels, 2
        // new label pairs are added, so a repeated InitView reuses existing labels.
        var needCreateCount = storePageEnums.Count - ui.Labels.transform.childCount;
        for (int j = 0; j < needCreateCount; j++)
        {
            var labelItem = await GameEntity.UICtrl.CreateElement<UIStoreLabelItem>(ui.Labels.transform,
                "Assets/ResBundles/Prefabs/UI/Store/UIStoreLabelItem.prefab");
            var labelSelectedItem = await GameEntity.UICtrl.CreateElement<UIStoreLabelSelectItem>(ui.SelectedLabels.transform,
                "Assets/ResBundles/Prefabs/UI/Store/UIStoreLabelSelectItem.prefab");
            labelItems.Add(labelItem);
            labelSelectItems.Add(labelSelectedItem);
        }

        for (var b = 0; b < storePageEnums.Count; b++)
        {
            UIStoreLabelItem labelItem = labelItems[b];
            var selectLabel = labelSelectItems[b];

            labelItem.InitView(storePageEnums[b], OnLabelBtnClick);
            selectLabel.InitView(storePageEnums[b]);

            // A page type seen before keeps its page object and only has its labels rebound. A new
            // page type gets its page created first, because the UIStorePageData constructor reads
            // the object from pagesCacheDic.
            if (storePages.ContainsKey(storePageEnums[b]))
            {
                storePages[storePageEnums[b]].LabelItem = labelItem;
                storePages[storePageEnums[b]].LabelSelectedItem = selectLabel;
            }
            else
            {
                await CreateStorePage(storePageEnums[b]);
                storePages.Add(storePageEnums[b], new UIStorePageData(pagesCacheDic[storePageEnums[b]].gameObject, labelItem, selectLabel));
            }

            // Pages that may not be shown still get labels and a page object, but their labels are
            // deactivated.
            var isActive = StoreCfgHelper.IsStorePageShow(storePageEnums[b]);
            labelItem.SetActivatedState(isActive);
            selectLabel.SetActivatedState(isActive);
        }
    }

    // 创建tag 创建tab页
    public void InitView(StorePageEnum storePageEnum, StoreSubPageEnum subTag)
    {
        // The tab row is hidden inside an activity scene.
        ui.Tags.SetActive(!GameEntity.DataCtrl.TerrainData.IsInActivityScene);

        // InitPages runs as a fire-and-forget coroutine, so InitView returns before the labels and
        // pages exist. ShowPage runs only after InitData has finished.
        async ETTask InitPages()
        {
            await InitData();

            if (!StoreCfgHelper.IsStorePageShow(storePageEnum)) //指定的页面不展示 指定为第一个可展示页面
            {
                // If no page is unlocked, SpecialOffer is used.
                var page = StoreCfgHelper.GetFirstUnlockedStorePage();
                if (page == StorePageEnum.None) page = StorePageEnum.SpecialOffer;
                storePageEnum = page;
            }

            // The store guide overrides both the requested page and the fallback page, which is
            // why this check comes last.
            if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Store))
            {
                storePageEnum = StorePageEnum.CurrencyAndTickets; //钻石页面
            }

            ShowPage(storePageEnum, subTag);
        }

        InitPages().Coroutine();
    }

    public void InitViewInActivityScene(StoreSubPageEnum subTag)
    {
        ui.Tags.SetActive(!GameEntity.DataCtrl.TerrainData.IsInActivityScene);
        // Shows the current activity terrain's store page directly, without running InitData
        // first.
        ShowPage(ActivityTerrainCfgHelper.GetCurActTerrainStorePage(), subTag);
    }


    private void OnLabelBtnClick(StorePageEnum page)
    {
        // Passing isBtnClick makes ShowPage ignore a click on the tab that is already selected.
        ShowPage(page, StoreSubPageEnum.None, true);
    }

    private void ShowPage(StorePageEnum storePageEnum, StoreSubPageEnum subPage = StoreSubPageEnum.None, bool isBtnClick = false)
    {
        // A hidden page is never selected. The player gets a lock tip built from the page config's
        // systemOpenID, and currSelectedPage stays unchanged.
        if (!StoreCfgHelper.IsStorePageShow(storePageEnum))
        {
            var pageConfig = StoreCfgHelper.GetStorePage(storePageEnum);
            GameEntity.TipCtrl.SystemLockTip(pageConfig.page.systemOpenID);
            return;
        }

        // 按钮点击重复选择 跳过
        if (isBtnClick && currSelectedPage == storePageEnum) return;

        // The labels are resized before currSelectedPage changes. RefreshPage runs as a coroutine,
        // so the page may finish refreshing after ShowPage returns.
        RefreshLabelState(storePageEnum);
        currSelectedPage = storePageEnum;
        RefreshPage(storePageEnum, subPage).Coroutine();

        RefreshTagRedDot();
    }

    //标签适应宽度
    private void RefreshLabelState(StorePageEnum newSelectPage)
    {
        // Only pages that may be shown are counted, because the labels of hidden pages are
        // inactive and a layout group skips inactive children.
        int labelsCount = storePages.Keys.Count(d => StoreCfgHelper.IsStorePageShow(d));
        // The selected label takes 1.47 shares of the row width and each other shown label takes 1
        // share. With a width of 1000 and 3 shown pages, one share is 1000 / 3.47 ≈ 288.2 and the
        // selected label gets ≈ 423.6, so 2 × 288.2 + 423.6 = 1000.
        var width = ((RectTransform)ui.Labels.transform).rect.width / (labelsCount + 0.47f);

        foreach (var pageData in storePages)
        {
            bool isSelect = newSelectPage == pageData.Key;
            var itemWidth = isSelect ? width * 1.47f : width; //选中比普通宽半个

            // Only the selected page's object stays active here. RefreshPage later sets the
            // activated state of every cached page in the same way.
            pageData.Value.PageItem.gameObject.SetActive(isSelect);
            pageData.Value.LabelItem.UpdateWidth(itemWidth);
            // The bubble is shown only on unselected labels.
            pageData.Value.LabelItem.UpdateBubbleShowState(!isSelect).Coroutine();
            pageData.Value.LabelSelectedItem.UpdateWidth(itemWidth + 20f); //比经常选中的多20
            pageData.Value.LabelSelectedItem.UpdateShowState(isSelect);
        }

        // Rebuilding both rows now applies the new widths in this frame rather than at the next
        // layout pass.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Labels.transform as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.SelectedLabels.transform as RectTransform);
    }

    /// <summary>
    /// Creates the page if needed, activates only that page, then calls the page type's RefreshUI
    /// with the sub-page. Supervisor has no case here, and CombinationBundle refreshes without the
    /// sub-page.
    /// </summary>
    private async ETTask RefreshPage(StorePageEnum storePageEnum, StoreSubPageEnum subPage = StoreSubPageEnum.None)
    {
        if (!pagesCacheDic.ContainsKey(storePageEnum))
        {
            await CreateStorePage(storePageEnum);
        }

        // 回收其他的
        foreach (var item in pagesCacheDic)
        {
            item.Value.SetActivatedState(item.Key == storePageEnum);
        }

        pagesCacheDic.TryGetValue(storePageEnum, out UIElement pageItem);

        switch (storePageEnum)
        {
            case StorePageEnum.SpecialOffer:
                (pageItem as UIStoreSpecialPackPageItem).RefreshUI(subPage);
                break;
            case StorePageEnum.CombinationBundle:
                (pageItem as UIStoreCombinationPageItem).RefreshUI();
                break;
            case StorePageEnum.RepetitionOnSale:
                await (pageItem as UIStoreRepetitionOnSalePageItem).RefreshUI(subPage);
                break;
            case StorePageEnum.BlueprintBox:
                await (pageItem as UIStoreChestPageItem).RefreshUI(subPage);
                break;
            case StorePageEnum.CurrencyAndTickets:
                await (pageItem as UIStoreConsumablesPageItem).RefreshUI(subPage);
                break;
            case StorePageEnum.OperationActivity1:
            case StorePageEnum.OperationActivity2:
            case StorePageEnum.OperationActivity3:
            case StorePageEnum.SpringFestivalActivity:
            case StorePageEnum.WhiteDayActivity:
                // This test must match the one in CreateStorePage, because an as-cast to the other
                // page class would give null.
                if (StoreCfgHelper.GetStorePage(storePageEnum).ContainsSubPage(StoreSubPageEnum.ActivityFreeToken))
                {
                    await (pageItem as UIStoreOperationPageItem2).RefreshUI(subPage);
                }
                else
                {
                    await (pageItem as UIStoreOperationPageItem).RefreshUI(subPage);
                }
                break;
            case StorePageEnum.BlackFriday: //黑五
                (pageItem as UIStoreBlackFridayPageItem).RefreshUI(subPage);
                break;
            
        }
    }

    private async ETTask CreateStorePage(StorePageEnum storePageEnum)
    {
        // Each page type is created at most once, so InitData and RefreshPage can both call this
        // freely.
        if (pagesCacheDic.ContainsKey(storePageEnum)) return;

        // Page types that have no case here add nothing to pagesCacheDic.
        switch (storePageEnum)
        {
            case StorePageEnum.SpecialOffer:
                var specialPack = await GameEntity.UICtrl.CreateElement<UIStoreSpecialPackPageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreSpecialPackPageItem.prefab");
                pagesCacheDic.Add(storePageEnum, specialPack);
                break;
            case StorePageEnum.CombinationBundle:
                var combinationBundlePack = await GameEntity.UICtrl.CreateElement<UIStoreCombinationPageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreCombinationPageItem.prefab");
                pagesCacheDic.Add(storePageEnum, combinationBundlePack);
                break;
            case StorePageEnum.RepetitionOnSale:
                var limitDaily = await GameEntity.UICtrl.CreateElement<UIStoreRepetitionOnSalePageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreRepetitionOnSalePageItem.prefab");
                pagesCacheDic.Add(storePageEnum, limitDaily);
                break;
            case StorePageEnum.BlueprintBox:
                var chest = await GameEntity.UICtrl.CreateElement<UIStoreChestPageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreChestPageItem.prefab");
                pagesCacheDic.Add(storePageEnum, chest);
                break;
            case StorePageEnum.CurrencyAndTickets:
                var consumables = await GameEntity.UICtrl.CreateElement<UIStoreConsumablesPageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreConsumablesPageItem.prefab");
                pagesCacheDic.Add(storePageEnum, consumables);
                break;

            case StorePageEnum.OperationActivity1:
            case StorePageEnum.OperationActivity2:
            case StorePageEnum.OperationActivity3:
            case StorePageEnum.SpringFestivalActivity:
            case StorePageEnum.WhiteDayActivity:
                if (StoreCfgHelper.GetStorePage(storePageEnum).ContainsSubPage(StoreSubPageEnum.ActivityFreeToken))
                {
                    var operationActivityTicket = await GameEntity.UICtrl.CreateElement<UIStoreOperationPageItem2>(ui.PageItems.transform,
                        "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreOperationPageItem2.prefab");
                    pagesCacheDic.Add(storePageEnum, operationActivityTicket);
                }
                else
                {
                    var operationActivity = await GameEntity.UICtrl.CreateElement<UIStoreOperationPageItem>(ui.PageItems.transform,
                        "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreOperationPageItem.prefab");
                    pagesCacheDic.Add(storePageEnum, operationActivity);
                }
                break;
            case StorePageEnum.BlackFriday: //黑五
                // BlackFriday is the only page created with the window passed as an extra
                // argument.
                var blackFridayActivity = await GameEntity.UICtrl.CreateElement<UIStoreBlackFridayPageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Store/StorePages/UIStoreBlackFridayPageItem.prefab", this);
                pagesCacheDic.Add(storePageEnum, blackFridayActivity);
                break;
            case StorePageEnum.Supervisor:
                var supervisorStoreItem = await GameEntity.UICtrl.CreateElement<UIStoreSupervisorPageItem>(ui.PageItems.transform,
                    "Assets/ResBundles/Prefabs/UI/Supervisor/Store/UIStoreSupervisorPageItem.prefab");
                pagesCacheDic.Add(storePageEnum, supervisorStoreItem);
                break;
        }
    }


    public void ShowSupervisorStoreFinger(SupervisorQuality quality)
    {
        // Does nothing unless the Supervisor page has already been created. The page is not
        // created here.
        if (pagesCacheDic.TryGetValue(StorePageEnum.Supervisor, out var pageItem))
        {
            (pageItem as UIStoreSupervisorPageItem)?.ShowFinger(quality);
        }
    }

    //红点刷新
    [EventBinding(GameEventDefines.Event_Store_NonePurchaseProduct_Receive_Succ)]
    [EventBinding(GameEventDefines.Event_Store_FreeDiamond_Recoverd)]
    [EventBinding(GameEventDefines.Event_Store_FreeRoleTicket_Recoverd)]
    [EventBinding(GameEventDefines.Event_Store_FreeSholve_Recoverd)]
    [EventBinding(GameEventDefines.Event_Store_FreeChest_Recoverd)]
    private void OnRedDotChange(BaseEventArgs args)
    {
        // Any of the bound store events updates the red dots on every label pair.
        RefreshTagRedDot();
    }

    public void RefreshTagRedDot()
    {
        foreach (var page in storePages.Values)
        {
            // Both label forms are updated, because either one may be the form visible for a page.
            page.LabelItem.UpdateRedDot();
            page.LabelSelectedItem.UpdateRedDot();
        }
    }

    //时间刷新
    [EventBinding(GameEventDefines.Store_DataResetByTime)]
    private void OnDayChange(BaseEventArgs args)
    {
        // When store data resets by time, the current page is refreshed with no sub-page.
        RefreshPage(currSelectedPage, StoreSubPageEnum.None).Coroutine();
    }
}
