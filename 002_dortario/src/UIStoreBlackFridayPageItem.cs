/*
 * Runs the Black Friday store page. On awake it wires the free-ticket button and shows the ticket
 * reward count. It then builds one UIBlackFridayValueBundleItem for each child of two fixed
 * containers, pairing each child in order with a fixed product. RefreshUI refreshes both item
 * lists together, a purchase event refreshes only the item whose product it names, and OnDestroy
 * destroys them all. While the page is open, countdown tick events rewrite the remaining-time
 * label, and the close event replaces that label with a fixed text.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using ET;
using Google.Protobuf.WellKnownTypes;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using static GameEventDefines;

public class UIStoreBlackFridayPageItem:UIElement
{
    [UIViewBinding]
    uiUIStoreBlackFridayPageItem ui;

    protected override async ETTask OnAwake()
    {
        // Claiming goes through GameEntity.BlackFriday. The button's visibility changes only when
        // UpdateFreeTicketUI runs again, from RefreshUI or OnStoreBuySuccess.
        ui.ReceiveFreeTicketBtn.onClick.AddListener(() =>
        {
            GameEntity.BlackFriday.GetFreeTicket();
        });
        ui.TicketCount.SetText($"+{GetFreeTicketCount()}");
        UpdateFreeTicketUI();

        // The i-th product is paired with the i-th child of ValueBundleContext, so the prefab must
        // hold exactly three children in the matching order.
        StoreProductEnum[] products1 = new[]
        {
            StoreProductEnum.ws_blackfriday_bundle_1, StoreProductEnum.ws_blackfriday_bundle_2, StoreProductEnum.ws_blackfriday_bundle_3
        };
        // On a count mismatch it logs an error and returns. That also skips the limit-discount
        // section below, so both lists stay empty.
        if (products1.Length != ui.ValueBundleContext.transform.childCount)
        {
            Debug.LogError("数据不一致！");
            return;
        }
        for (int i = 0; i < ui.ValueBundleContext.transform.childCount; i++)
        {
            var child = ui.ValueBundleContext.transform.GetChild(i);
            var item = new UIBlackFridayValueBundleItem();
            // Each item is awaited before InitItem and before the next child is handled, so the
            // items are built one after another.
            await item.Awake(child.gameObject);
            item.InitItem(products1[i], ui.Content.transform);
            valueBundleItems.Add(item);
        }
        
        StoreProductEnum[] products2 = new[]
        {
            StoreProductEnum.ws_blackfriday_limit_1, StoreProductEnum.ws_blackfriday_limit_2, StoreProductEnum.ws_blackfriday_limit_3
        };
        // The limited-discount row follows the same pairing rule. A mismatch here keeps the value
        // bundles already built and skips only this row.
        if (products2.Length != ui.LimitDiscountContext_LayoutElement.transform.childCount)
        {
            Debug.LogError("数据不一致！");
            return;
        }
        for (int i = 0; i < ui.LimitDiscountContext_LayoutElement.transform.childCount; i++)
        {
            var child = ui.LimitDiscountContext_LayoutElement.transform.GetChild(i);
            var item = new UIBlackFridayValueBundleItem();
            await item.Awake(child.gameObject);
            item.InitItem(products2[i], ui.Content.transform);
            limitDiscountItems.Add(item);
        }
    }

    protected override void OnDestroy()
    {
        // Every item is destroyed and the lists are cleared, so a later refresh or buy event finds
        // nothing to touch.
        valueBundleItems.ForEach(item=>item.Destroy());
        valueBundleItems.Clear();
        
        limitDiscountItems.ForEach(item=>item.Destroy());
        limitDiscountItems.Clear();
    }
    
    public void RefreshUI(StoreSubPageEnum subPage)
    {
        // Re-reads the ticket state, then calls RefleshItem on every item in both lists.
        UpdateFreeTicketUI();
        
        valueBundleItems.ForEach(item=>item.RefleshItem());
        limitDiscountItems.ForEach(item=>item.RefleshItem());
    }

    private void UpdateFreeTicketUI()
    {
        // Exactly one of the claim button and the received mark is shown, and the red dot follows
        // the claim button.
        var canGet = GameEntity.BlackFriday.CanGetFreeTicket();
        ui.ReceiveFreeTicketBtn.gameObject.SetActive(canGet);
        ui.RedDot.gameObject.SetActive(canGet);
        ui.ReceivedTicket.gameObject.SetActive(!canGet);
    }

    private int GetFreeTicketCount()
    {
        var cfg = StoreCfgHelper.GetProductCfg<Data_StoreBlackFriday>(StoreProductEnum.ws_blackfriday_free);
        // If the config or its RewardsCount is null, the nullable chain yields null and
        // GetValueOrDefault gives 0, so the label reads "+0". Otherwise the first reward count is
        // cast to int.
        var count = (int)(cfg?.RewardsCount?[0]).GetValueOrDefault();
        return count;
    }


    private List<UIBlackFridayValueBundleItem> valueBundleItems = new List<UIBlackFridayValueBundleItem>();
    private List<UIBlackFridayValueBundleItem> limitDiscountItems = new List<UIBlackFridayValueBundleItem>();

    [EventBinding(nameof(Event_BlackFriday_Preview_Tick))]
    private void OnBlackFridayPreviewTick(BaseEventArgs args)
    {
        // Ticks are ignored unless IsOpening is true, and any payload other than
        // EventArgsOne<long> is dropped.
        if(!IsOpening)
            return;
        if (args is not EventArgsOne<long> real)
            return;
        var leastTime = real.param1;
        // The preview tick passes the formatted time into the "ActTerrain_1" text, while the open
        // tick below builds "<Common_19 text>:<time>".
        ui.leastTime.SetTextID("ActTerrain_1", TimeFormatUtils.ToString(leastTime));
    }
    
    [EventBinding(nameof(Event_BlackFriday_Open_Tick))]
    private void OnBlackFridayOpenTick(BaseEventArgs args)
    {
        if(!IsOpening)
            return;
        if (args is not EventArgsOne<long> real)
            return;
        var leastTime = real.param1;
        var text = TextUtils.Combine(GameEntity.LanguageCtrl.GetById("Common_19"), ":", TimeFormatUtils.ToString(leastTime));
        ui.leastTime.SetText(text);
    }

    [EventBinding(nameof(Event_BlackFriday_Close))]
    private void OnBlackFridayClose(BaseEventArgs args)
    {
        // Unlike the tick handlers, this one is not gated by IsOpening.
        ui.leastTime.SetTextID("ActTerrain_3");
    }

    [EventBinding(nameof(Event_Store_Buy_Success))]
    private void OnStoreBuySuccess(BaseEventArgs args)
    {
        if(!IsOpening)
            return;
        
        if (args is not EventArgsOne<string> real)
            return;
        var payTag = real.param1;
        // The pay tag is mapped back to a product. The free ticket only updates the ticket UI. Any
        // other product refreshes the first matching item, searched in the value bundles and then
        // the limit discounts, and the search stops there. A product in neither list changes
        // nothing.
        var  productEnum = StoreCfgHelper.GetProductEnumByPaytag(payTag);
        if (productEnum == StoreProductEnum.ws_blackfriday_free)
        {
            UpdateFreeTicketUI();
            return;
        }

        foreach (var item in valueBundleItems)
        {
            if (item.Product == productEnum)
            {
                item.RefleshItem();
                return;
            }
        }
        foreach (var item in limitDiscountItems)
        {
            if (item.Product == productEnum)
            {
                item.RefleshItem();
                return;
            }
        }
    }
}
