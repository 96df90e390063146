/*
 * Hosts the special-offer page. On awake it wraps each child of PackGroup in a pack card keyed by
 * subpage id, sets aside the single-coach subpage for a separate coach group, and then hides
 * itself. RefreshUI shows or hides each card according to whether its subpage should show,
 * refreshes the visible ones and can scroll to a requested subpage. Purchase, expiry and language
 * events refresh without resetting the scroll, and a coach purchase also refreshes the coach
 * cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ET;
using Dortario.Framework;

public class UIStoreSpecialPackPageItem : UIElement
{
    [UIViewBinding] private uiUIStoreSpecialPackPageItem ui;
    private UIStoreSpecialPackItem_Coach specialItem_Coach;
    
    /// <summary>
    /// Keyed by subpage id; Add throws on a duplicate id.
    /// </summary>
    Dictionary<StoreSubPageEnum, UIStoreSpecialPackItem> packs = new Dictionary<StoreSubPageEnum, UIStoreSpecialPackItem>();
    protected override async ETTask OnAwake()
    {
        Init();
        ui.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        List<UIStoreSpecialPackItem> packList = packs.Values.ToList();
        for (int i = 0; i < packList.Count; i++)
        {
            packList[i].Destroy();
        }

        if (specialItem_Coach != null)
        {
            specialItem_Coach.Destroy();
            specialItem_Coach = null;
        }
    }

    void Init()
    {
        StoreSubPageConfig[] subPageCfgs = StoreCfgHelper.GetStorePage(StorePageEnum.SpecialOffer).GetAllSubPages();
        StoreSubPageConfig singleCoachPageCfg = null;
        
        // Child i pairs with subpage config i, so the configs must follow the child order and be
        // at least as many as the children.
        for (int i = 0; i < ui.PackGroup.transform.childCount; i++)
        {
          
            if (subPageCfgs[i].subPage.Id == StoreSubPageEnum.CoachSingle)
            {
                singleCoachPageCfg = subPageCfgs[i];
                continue;
            }
            
            var packItem = new UIStoreSpecialPackItem();
            // Awake runs fire-and-forget, so a card may still be starting when it is stored.
            packItem.Awake(ui.PackGroup.transform.GetChild(i).gameObject).Coroutine();
            packs.Add(subPageCfgs[i].subPage.Id,packItem);
        }
        
        InitSpecialItemCoach(singleCoachPageCfg).Coroutine();
        
    }
    
    async ETTask InitSpecialItemCoach(StoreSubPageConfig subCfg)
    {
        if (subCfg == null) { return; }

        // The coach group is located by a fixed path under PackGroup, not by index.
        GameObject packItemCoachGo = ui.transform.Find("ScrollView/#Viewport/PackGroup/#UIStoreSpecialPackItem_Coach#").gameObject;
        
        
        
        if (packItemCoachGo != null)
        {
            specialItem_Coach = new UIStoreSpecialPackItem_Coach();
            await specialItem_Coach.Awake(packItemCoachGo);
        }

        StoreProductCfg[] coachProducts = subCfg.GetAllProducts();
        var cfgList = new List<Data_StoreSpecialPack>(coachProducts.Length);
        for (int i = 0; i < coachProducts.Length; i++)
        {
            cfgList.Add(coachProducts[i] as Data_StoreSpecialPack);
            
        }
        specialItem_Coach.InitView(cfgList);
    }
    
    public void RefreshUI(StoreSubPageEnum pageEnum = StoreSubPageEnum.None,bool isReset = true)
    {
        // Setting the group's anchored Y to 0 scrolls back to the top.
        if (isReset)
        {
            (ui.PackGroup.transform as RectTransform).SetAnchoredPosY(0);
        }
        
        List<StoreSubPageConfig> pageList = StoreCfgHelper.GetStorePage(StorePageEnum.SpecialOffer).GetAllSubPages().ToList();
        for (int i = 0; i < pageList.Count; i++)
        {
            // Subpages without a card, such as the single-coach one, are skipped.
            if (!packs.ContainsKey(pageList[i].subPage.Id)) { continue; }
            bool isActive = StoreCfgHelper.IsStoreSubPageShow(pageList[i].subPage.Id);
            packs[pageList[i].subPage.Id].gameObject.SetActive(isActive);
            if (isActive)
            {
                packs[pageList[i].subPage.Id].RefreshUI(pageList[i]);
            }
        }
        
        JumpToSubPage(pageEnum);
    }

   private void JumpToSubPage(StoreSubPageEnum pageEnum)
   {
       // The layout is rebuilt first so that the anchored positions read below are current.
       LayoutRebuilder.ForceRebuildLayoutImmediate(ui.PackGroup.transform as RectTransform);
       if (pageEnum == StoreSubPageEnum.None) { return; }
       
       // Moving the group by the negative of the target's Y brings the target to the top: an item
       // at y -600 sets the group to 600.
       if (pageEnum == StoreSubPageEnum.CoachSingle)
       {
           (ui.PackGroup.transform as RectTransform).SetAnchoredPosY(- (specialItem_Coach.transform as RectTransform).anchoredPosition.y);
        
           return;
       }

       foreach (var pair in packs)
       {
           if (pair.Key == pageEnum)
           {
               (ui.PackGroup.transform as RectTransform).SetAnchoredPosY(- (pair.Value.transform as RectTransform).anchoredPosition.y);
               return;
           }
       }
   }

    #region Events
    [EventBinding("Event_Store_ForeverDoubleRevenue_Purchase_Succ")]
    [EventBinding("Event_Store_QuadrupleRevenue_Purchase_Succ")]
    [EventBinding("Event_Store_SubscriptionWeeklyCard_Succ")]
    void OnPurchaseSpecialPackSucc(BaseEventArgs args)
    {
        // isReset false keeps the current scroll position.
        RefreshUI(isReset:false);
    }

    [EventBinding("Event_Store_QuadrupleRevenue_PastDue")]
    [EventBinding("Event_Store_WeeklyCard_PastDue")]
    [EventBinding("Event_Change_Language")]
    void OnSpecailPackPastDue(BaseEventArgs args)
    {
        RefreshUI(isReset:false);
    }

    [EventBinding("Event_Store_PurchaseCoach_Succ")]
    void BuySucc(BaseEventArgs args)
    {
        RefreshUI(isReset:false);
        // The coach cards are not in packs, so they need their own refresh.
        specialItem_Coach.RefreshView();
    }
    
    #endregion
}
