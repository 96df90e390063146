/*
 * Builds one store sub page section (daily or weekly) with a title, a countdown, rows of on-sale
 * product groups and a strip of child packs. RefreshUI runs in a fixed order. InitData sorts the
 * sub page's products once. InitTimer registers a one-second countdown timer if none exists yet.
 * RefreshTitleInfo sets the sprites and colours. The product groups and child packs are then
 * awaited in turn, and a final layout rebuild follows. The timer key is the sub page id plus
 * "Timer", and OnDestroy uses the same key to remove it before destroying the pooled elements.
 * OnAwake must run first because RefreshTitleInfo uses the outline it caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIRepetitionOnSaleSubTagItem : UIElement
{
    #region 脚本工具生成的代码

    [UIViewBinding] private uiUIRepetitionOnSaleSubTagItem ui;

    #endregion

    private StoreSubPageConfig subPageCfg;
    /// <summary>
    /// Group lists keyed by GroupId. Each list keeps the order the config returned the products in.
    /// </summary>
    private Dictionary<int, List<Data_StoreRepetition_OnSale>> productGroups = new Dictionary<int, List<Data_StoreRepetition_OnSale>>();
    private List<Data_StoreRepetition_Child> childProducts = new List<Data_StoreRepetition_Child>();
    /// <summary>
    /// Makes InitData run only once. A later RefreshUI with a different sub page config keeps the
    /// groups and child packs collected the first time.
    /// </summary>
    private bool isInit = false;
    
    private List<UIRepetitionOnSaleProductGroupItem> productGroupItems = new List<UIRepetitionOnSaleProductGroupItem>();
    private List<UIRepetitionOnSaleChildPackItem> childPackItems = new List<UIRepetitionOnSaleChildPackItem>();
    
    /// <summary>
    /// Cached in OnAwake from the CountDown text. It is null if that object has no Text2DOutline,
    /// and RefreshTitleInfo would then throw.
    /// </summary>
    private Text2DOutline countDownOutline;
    
    /// <summary>
    /// Title and countdown outline colours for the everyday sub page and for every other sub page.
    /// </summary>
    private const string EveryDayTitleColorStr = "#D9F2FF";
    private const string EveryWeekTitleColorStr = "#F2E6FE";
    private const string EveryDayCountDownOutlineColorStr = "#4B77A3";
    private const string EveryWeekCountDownOutlineColorStr = "#7D5BB6";

    
    protected override async ETTask OnAwake()
    {
        countDownOutline = ui.CountDown.gameObject.GetComponent<Text2DOutline>();
    }

    protected override void OnDestroy()
    {
        // subPageCfg is null if RefreshUI never ran, and in that case no timer was registered.
        if (subPageCfg != null)
        {
            string key = subPageCfg.subPage.Id + "Timer";
            
            if (GameEntity.TimerCtrl.ExistTimer(key))
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(key);
            }
        }
        
        productGroupItems.ForEach(d => d.Destroy());
        productGroupItems.Clear();
        
        childPackItems.ForEach(d=>d.Destroy());
        childPackItems.Clear();
    }

    public async ETTask RefreshUI(StoreSubPageConfig subPageCfg)
    {
        this.subPageCfg = subPageCfg;

        InitData();
        
        InitTimer();
        
        RefreshTitleInfo();
        
        await RefreshProducts();
        
        await RefreshChildProducts();
        
        LayoutRebuilder.ForceRebuildLayoutImmediate((this.transform as RectTransform));
    }

    private void InitData()
    {
        if (isInit) return;

        // Products are split by runtime type, and anything that is neither on-sale nor child is
        // dropped. The casts in the two loops below cannot fail because of this filter.
        var productGroupCfgs = subPageCfg.GetAllProducts().Where(d => d is Data_StoreRepetition_OnSale).ToList();
        var childProductCfgs = subPageCfg.GetAllProducts().Where(d => d is Data_StoreRepetition_Child).ToList();

        foreach (Data_StoreRepetition_OnSale productCfg in productGroupCfgs)
        {
            // For example, products with GroupId 1, 1, 2 give two keys, with lists of two and one
            // products.
            if (!productGroups.ContainsKey(productCfg.GroupId))
            {
                productGroups.Add(productCfg.GroupId, new List<Data_StoreRepetition_OnSale>());
            }

            productGroups[productCfg.GroupId].Add(productCfg);
        }

        foreach (Data_StoreRepetition_Child childProduct in childProductCfgs)
        {
            childProducts.Add(childProduct);
        }
        
        isInit = true;
    }

    private void InitTimer()
    {
        string key = subPageCfg.subPage.Id + "Timer";
        // The existence check stops repeated RefreshUI calls from registering a second timer under
        // the same key.
        if (!GameEntity.TimerCtrl.ExistTimer(key))
        {
            GameEntity.TimerCtrl.AddTimer(key, 1f, -1, UpdateCountDown);
        }
    }

    private void RefreshTitleInfo()
    {
        // EverydayPack picks the daily sprites and colours; any other sub page id gets the weekly
        // ones.
        var isEverydayPackSubPage = subPageCfg.subPage.Id == StoreSubPageEnum.EverydayPack;
        ColorUtility.TryParseHtmlString(isEverydayPackSubPage ? EveryDayTitleColorStr : EveryWeekTitleColorStr, out Color titleColor);
        ColorUtility.TryParseHtmlString(isEverydayPackSubPage ? EveryDayCountDownOutlineColorStr : EveryWeekCountDownOutlineColorStr, out Color outlineColor);
        
        ui.TitleBg.SetSpritePath(isEverydayPackSubPage ? "Assets/ResBundles/UITextures/Store/RepetitionOnSale/Img_Store_1DayTitle.png" : "Assets/ResBundles/UITextures/Store/RepetitionOnSale/Img_Store_7DayTitle.png");
        ui.DailyIcon.SetSpritePath(isEverydayPackSubPage ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/RepetitionOnSale/Icon_Store_1Day.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/RepetitionOnSale/Icon_Store_7Day.png");
        ui.Title.SetText(StoreCfgHelper.GetStoreSubPageTitle(subPageCfg.subPage.Id));
        ui.Title.SetColor(titleColor);
        countDownOutline.OutlineColor = outlineColor;
    }

    private void UpdateCountDown()
    {
        // The remaining time comes from store data for this sub page and is formatted from its
        // total seconds behind a localized label.
        TimeSpan countDown = GameEntity.DataCtrl.StoreData.GetRepetitionOnSalePackCountDown(subPageCfg.subPage.Id);
       ui.CountDown.SetText($"{GameEntity.LanguageCtrl.GetById("UITurntableWindow_3")}：{TimeFormatUtils.ToString(countDown.TotalSeconds)}");
    }

    private async ETTask RefreshProducts()
    {
        // Index i of the group pool is paired with the i-th key of this list.
        var productGroupKeyList = productGroups.Keys.ToList();
        // Creates only the shortfall, so groups that already exist are reused and spare ones are
        // hidden by the loop below.
        int needCreateCount = productGroupKeyList.Count  - productGroupItems.Count;
        for (int i = 0; i < needCreateCount; i++)
        {
            UIRepetitionOnSaleProductGroupItem item = await GameEntity.UICtrl.CreateElement<UIRepetitionOnSaleProductGroupItem>(this.ui.ProductContent.transform, "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleProductGroupItem.prefab", null);
            productGroupItems.Add(item);
        }

        for (int i = 0; i < productGroupItems.Count; i++)
        {
            productGroupItems[i].SetActivatedState(i<productGroupKeyList.Count);
            if (i < productGroupKeyList.Count)
            {
                // Not awaited, so a group's cards and its own visibility are settled after the
                // rebuild below has already run.
                productGroupItems[i].RefreshUI(productGroups[productGroupKeyList[i]]).Coroutine();
            }
        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.ProductContent.transform as RectTransform);
    }
    
    private async ETTask RefreshChildProducts()
    {
        // With no child packs, the strip is hidden and the method returns before touching any
        // pooled elements.
        this.ui.ChildPackContent.gameObject.SetActive(childProducts.Count > 0);
        if (childProducts.Count == 0) return;

        // Grows the child pool to the number of child packs. Extra elements are hidden below.
        int needCreateCount = childProducts.Count  - childPackItems.Count;
        for (int i = 0; i < needCreateCount; i++)
        {
            UIRepetitionOnSaleChildPackItem item = await GameEntity.UICtrl.CreateElement<UIRepetitionOnSaleChildPackItem>(this.ui.ChildPackContent.transform, "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleChildPackItem.prefab", null);
            childPackItems.Add(item);
        }

        for (int i = 0; i < childPackItems.Count; i++)
        {
            childPackItems[i].SetActivatedState(i<childProducts.Count);
            if (i < childProducts.Count)
            {
                childPackItems[i].RefreshUI(childProducts[i]);
            }
        }
        
        // Rebuilds the strip's layout immediately so it fits the cards now shown.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.ChildPackContent.transform as RectTransform);
    }
}
