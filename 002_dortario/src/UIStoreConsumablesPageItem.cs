/*
 * Shows a free-diamond claim block followed by a list of subtag items built from the
 * CurrencyAndTickets page config. RefreshUI first scrolls to the top and redraws the claim block.
 * It then awaits RefreshSubPages, rebuilds the layout and, when asked, scrolls to a subpage. The
 * rebuild must come before JumpToSubPage, which reads rect heights. Subtag items are created only
 * when too few exist, are reused on later refreshes, and are destroyed only in OnDestroy.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using OPS.Obfuscator.Attribute;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreConsumablesPageItem : UIElement
{
    [UIViewBinding]
    private uiUIStoreConsumablesPageItem ui;
    
    /// <summary>
    /// Subtag items kept across refreshes; spare ones are deactivated, not removed.
    /// </summary>
    private List<UIStoreSubTagItem> subPageItems = new List<UIStoreSubTagItem>();
    
    /// <summary>
    /// 子页面跳转标识索引
    /// </summary>
    private Dictionary<StoreSubPageEnum, int> subPageIndex = new Dictionary<StoreSubPageEnum, int>()
    {
        [StoreSubPageEnum.FreeDiamond] = 0,
        [StoreSubPageEnum.Consumables] = 1,
        [StoreSubPageEnum.RemoveADTickets] = 2,
        [StoreSubPageEnum.PurchaseDiamond] = 3,
        [StoreSubPageEnum.PurchaseCurrency] = 4,
    };

    protected override async ETTask OnAwake()
    {
        ui.ReceiveFreeDiamondBtn.onClick.AddListener(OnReceiveFreeDiamond);
        ui.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        subPageItems.ForEach(d =>
        {
            d.Destroy();
        });
    }

    public async ETTask RefreshUI(StoreSubPageEnum subPage)
    {
        (ui.Content.transform as RectTransform).SetAnchoredPosY(0);
        RefreshFreeDiamond();
        await RefreshSubPages();
        // Forces current rect heights before JumpToSubPage measures them.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Content.transform as RectTransform);
        // 内部自动定位到对应的子分页标签
        if (subPage != StoreSubPageEnum.None)
        {
            JumpToSubPage(subPage);
        }
    }

    /// <summary>
    /// Only keys present in subPageIndex can be looked up; any other subpage throws
    /// KeyNotFoundException. Index 0 stays at offset 0, and index n of 1 or more scrolls to the nth
    /// subtag item.
    /// </summary>
    private void JumpToSubPage(StoreSubPageEnum subPage)
    {
        var index = subPageIndex[subPage];
        var spacing = ui.Content.spacing;
        
        var topSpace = 0f;
        if (index > 0)
        {
            // Content's first child is the block above the subtag items; its height plus Content
            // spacing is skipped for any index above 0.
            var rt1 = ui.Content.transform.GetChild(0).GetComponent<RectTransform>();
            topSpace += rt1.rect.height;
            topSpace += spacing;
        }

        // The subtag items are read from Content's second child, and its own VerticalLayoutGroup
        // spacing falls back to 0 when there is none.
        var t = ui.Content.transform.GetChild(1);
        var vertSpace = t.GetComponent<VerticalLayoutGroup>()?.spacing ?? 0;
        // Adds the heights of the index − 1 items above the target. For example, index 3 gives the
        // first child's height + spacing + item 0 + item 1 + 2 × vertSpace.
        for (var i = 0; i < index-1; i++)
        {
            var rt = t.transform.GetChild(i).GetComponent<RectTransform>();
            topSpace += rt.rect.height;
        }

        topSpace += vertSpace * (index>1?index - 1: 0);
        
        (ui.Content.transform as RectTransform).anchoredPosition = new Vector2(-507, topSpace);
    }

    private void RefreshFreeDiamond()
    {
        var freeProductCfg = StoreCfgHelper.GetProductCfg<Data_StoreFreeProp>(StoreProductEnum.ws_diamond_free);
        var isDiamondReceivable = GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free);
        ui.FreeDiamondTitle.SetText(StoreCfgHelper.GetStoreSubPageTitle(StoreSubPageEnum.FreeDiamond));
        ui.DiamondCount.SetText($"+{freeProductCfg.PropCount}");
        ui.ReceivedDiamond.gameObject.SetActive(!isDiamondReceivable);
        ui.ReceiveFreeDiamondBtn.gameObject.SetActive(isDiamondReceivable);
        // The red dot follows the claim button's state.
        ui.RedDot.gameObject.SetActive(isDiamondReceivable);
        UpdateFreeDiamondRecoverTime();
    }

    private async ETTask RefreshSubPages()
    {
        var pageCfg = StoreCfgHelper.GetStorePage(StorePageEnum.CurrencyAndTickets);
        var allSubPageCfgs = pageCfg.GetAllCanShowSubPageCfgs();
        // The first showable subpage config is dropped, so subtag items start from the second.
        allSubPageCfgs.RemoveAt(0);
        
        var subPageGroup = ui.ConsumablesSubTagGroupItem.transform;
        // Compared with the group's child count. With 4 configs and 2 children, 2 items are
        // created; a negative result creates none.
        var needCreateCount = allSubPageCfgs.Count - subPageGroup.childCount;
        for (var i = 0; i < needCreateCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIStoreSubTagItem>(subPageGroup, "Assets/ResBundles/Prefabs/UI/Store/UIStoreSubTagItem.prefab");
            subPageItems.Add(item);
        }
        
        for (var i = 0; i < subPageItems.Count; i++)
        {
            // Items beyond the config count are hidden; only active ones are refreshed, in order.
            subPageItems[i].SetActivatedState(i < allSubPageCfgs.Count);
            if (i < allSubPageCfgs.Count)
            {
                await subPageItems[i].RefreshUI(allSubPageCfgs[i]);   
            }
        }
        
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.transform as RectTransform);
    }

    private void UpdateFreeDiamondRecoverTime()
    {
        var ts = GameEntity.DataCtrl.StoreData.GetFreeProductRecoverCountDownTime(StoreProductEnum.ws_diamond_free);
        ui.CountDown.SetText(TimeFormatUtils.ToString(ts.TotalSeconds));
    }

    private void OnReceiveFreeDiamond()
    {
        if (GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free))
        {
            // The free diamond is claimed through Buy with StorePriceEnum.None.
            GameEntity.Store.Buy(StoreProductEnum.ws_diamond_free, StorePriceEnum.None);
        }
    }

    [EventBinding("Event_Store_FreeDiamondCountDown_Update")]
    private void OnFreeDiamondRecoverTimeUpdate(BaseEventArgs args)
    {
        UpdateFreeDiamondRecoverTime();
    }

    [EventBinding("Event_Store_FreeDiamond_Recoverd")]
    private void OnFreeDiamondRecoverd(BaseEventArgs args)
    {
        RefreshFreeDiamond();
    }
    
    [EventBinding("Event_Store_NonePurchaseProduct_Receive_Succ")]
    private void OnReceiveFreeDiamond(BaseEventArgs args)
    {
        RefreshFreeDiamond();
    }
    
    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        RefreshFreeDiamond();
        // Rebuilds the subtag items so their texts follow the new language.
        RefreshSubPages();
    }
}
