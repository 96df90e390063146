/*
 * Shows a gift-pack window with three purchasable packs, all driven by one config object. InitView
 * loads the config, turns on the spine effects, starts a once-per-second countdown to the season
 * end, and fills each of the three pack columns. Filling a column starts reward-element creation
 * without awaiting it, sets the discount text and the local price, hides the buy button if the
 * product is already bought, and shows an original price derived from the discount. A store
 * purchase-success event whose tag matches any of the config's pay tags closes the window, which
 * also stops the effects and the timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.PB;
using ET;
using System.Collections.Concurrent;
using Dortario.Framework;

[UIWindowConfigBinding(126)]
public class UIActivityCombineGiftPack : UIWindow
{
    #region 脚本工具生成的代码
    [UIViewBinding]
    private uiUIActivityCombineGiftPack ui;
    /// <summary>
    /// Wires the close button, then replaces each purchase button's listener with a lambda that
    /// calls that button's own OnClickBtn.
    /// </summary>
    protected override async ETTask OnAwake()
    {
	    this.ui.btnClose.AddListener(this.ToCloseWindow);
	    this.ui.item1BuyBtn_PurchaseButton.OverrideListener(()=>{
		    this.ui.item1BuyBtn_PurchaseButton.OnClickBtn();
	    });
	    this.ui.item2BuyBtn_PurchaseButton.OverrideListener(()=>{
		    this.ui.item2BuyBtn_PurchaseButton.OnClickBtn();
	    });
	    this.ui.item3BuyBtn_PurchaseButton.OverrideListener(()=>{
		    this.ui.item3BuyBtn_PurchaseButton.OnClickBtn();
	    });
    }
    #endregion

    /// <summary>
    /// Assigned only by InitView. Every Init method and OnBuySuccess index its parallel arrays
    /// (RewardIds, RewardCounts, ShowDiscount, PayTags) by pack index 0, 1 or 2.
    /// </summary>
    private Data_ActivityCombineGiftPack cfg;
    /// <summary>
    /// Elements created for each column, filled by CreatItem. They persist across InitView calls so
    /// later calls can reuse them.
    /// </summary>
    private List<UISuperGiftPackItem> item1List=new List<UISuperGiftPackItem>();
    private List<UISuperGiftPackItem> item2List=new List<UISuperGiftPackItem>();
    private List<UISuperGiftPackItem> item3List=new List<UISuperGiftPackItem>();
    
    /// <summary>
    /// Each element is destroyed before its list is cleared, so the lists never keep references to
    /// destroyed elements.
    /// </summary>
    protected override void OnDestroy()
    {
        item1List.ForEach((UISuperGiftPackItem item) =>
        {
            item.Destroy();
        });
        item2List.ForEach((UISuperGiftPackItem item) =>
        {
            item.Destroy();
        });
        item3List.ForEach((UISuperGiftPackItem item) =>
        {
            item.Destroy();
        });
        item1List.Clear();
        item2List.Clear();
        item3List.Clear();
    }

    /// <summary>
    /// Besides closing, this hides the spine effects and removes the keyed countdown timer, so
    /// OnCountDown stops touching the view after close.
    /// </summary>
    public override void ToCloseWindow()
    {
        base.ToCloseWindow();
        SetSpineActive(false);
        GameEntity.TimerCtrl.RemoveTimerByKey(UIActivityCombineGiftPackTimer);
    }

    public void InitView()
    {
        cfg = ActivityGiftPackCfgHelper.GetActivityCombineGiftCfg();
        // With no reward groups it returns before the effects, the timer and the content are set
        // up, so the view keeps whatever it showed before.
        if (cfg.RewardIds.Length == 0)
        {
	        return;
        }
        SetSpineActive(true);
        InitTop();
        InitContent();
    }

    private void InitTop()
    {
	    ui.title.SetTextID(cfg.Name);
	    // The timer starts only while the season end is still ahead. OnCountDown runs once
	    // immediately so the label is filled before the first 1-second tick. The key lets
	    // ToCloseWindow and OnCountDown remove the timer.
	    if (GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp > 0)
	    {
		    OnCountDown();
		    GameEntity.TimerCtrl.AddTimer(UIActivityCombineGiftPackTimer, 1f, -1, OnCountDown);
	    }
    }

    private void InitContent()
    {
        InitItem1();
        InitItem2();
        InitItem3();
    }

    private void InitItem1()
    {
	    int index = 0;
	    // Coroutine() starts the async creation without awaiting it. The labels below are set at
	    // once, while the elements appear when their loads finish.
	    CreatItem(index, ui.item1Content.transform, item1List).Coroutine();
	    ui.Item1DisCountTxt1.SetText($"{cfg.ShowDiscount[index]}%");
	    ui.Item1DisCountTxt2.SetText($"{cfg.ShowDiscount[index]}%");
	    StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(cfg.PayTags[index]);
	    ui.item1BuyBtn_PurchaseButton.SetProduct(productEnum);
	    // itemPrice is the first pack's localized price label; it has no 1 in its name.
	    ui.itemPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
	    SetBtnState(productEnum, ui.item1BuyBtn_PurchaseButton, ui.item1IsBuyTxt);

	    InitItemShowPrice(index, ui.item1ShowPrice);
    }
    private void InitItem2()
    {
	    int index = 1;
	    CreatItem(index, ui.item2Content.transform, item2List).Coroutine();
	    ui.Item2DisCountTxt1.SetTextID($"{cfg.ShowDiscount[index]}%");
	    ui.Item2DisCountTxt2.SetTextID($"{cfg.ShowDiscount[index]}%");
	    StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(cfg.PayTags[index]);
	    ui.item2BuyBtn_PurchaseButton.SetProduct(productEnum);
	    ui.item2Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
	    SetBtnState(productEnum, ui.item2BuyBtn_PurchaseButton, ui.item2IsBuyTxt);
	    InitItemShowPrice(index, ui.item2ShowPrice);

    }
    private void InitItem3()
    {
	    int index = 2;
	    CreatItem(index, ui.item3Content.transform, item3List).Coroutine();
	    // The third pack shows its discount as a name; for example, a ShowDiscount of 50 gives
	    // "50% Value".
	    ui.item3Name.SetTextID($"{cfg.ShowDiscount[index]}% Value");
	    StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(cfg.PayTags[index]);
	    ui.item3BuyBtn_PurchaseButton.SetProduct(productEnum);
	    ui.item3Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
	    SetBtnState(productEnum, ui.item3BuyBtn_PurchaseButton, ui.item3IsBuyTxt);
	    InitItemShowPrice(index, ui.item3ShowPrice);

    }

    /// <summary>
    /// Parses the store's local price number. If parsing fails, the label is left unchanged.
    /// Otherwise the helper derives an original price from the price and the ratio ShowDiscount/100
    /// (for example, 60 gives 0.6f). The result is rounded to two decimals and prefixed by the ISO
    /// currency code with no space.
    /// </summary>
    private void InitItemShowPrice(int index, MyText showPrice)
    {
	    StoreProductEnum productEnum = StoreCfgHelper.GetProductEnumByPaytag(cfg.PayTags[index]);
	    if (float.TryParse(GameEntity.IAPCtrl.GetLocalPriceNumberString(productEnum), out float value))
	    {
		    showPrice.SetText($"{GameEntity.IAPCtrl.GetIsoCurrencyCode(productEnum)}{Math.Round(StoreCfgHelper.GetProductOriginPriceByValueRatio(value, cfg.ShowDiscount[index] / 100f), 2)}");
	    }
    }

    /// <summary>
    /// A product already present in the combine list counts as bought: its buy button is hidden and
    /// its bought text is shown instead.
    /// </summary>
    private void SetBtnState(StoreProductEnum productEnum, ButtonPress btn,MyText buyTxt)
    {
	    bool hasValue = GameEntity.DataCtrl.ActBundle.HasInCombineList(productEnum);
	    btn.SetActive(!hasValue);
	    buyTxt.SetActive(hasValue);
    }
    
    /// <summary>
    /// Only the shortfall between the reward count and the parent's current child count is created.
    /// For example, 5 rewards and 3 existing children create 2 elements, one awaited after another;
    /// with more children than rewards, none are created. Elements are then matched to rewards by
    /// position. Extra elements are deactivated, and each active one gets a LayoutElement minHeight
    /// from GetElementHeight.
    /// </summary>
    private async ETTask CreatItem(int index, Transform parent, List<UISuperGiftPackItem> itemList)
    {
        int[] ids = cfg.RewardIds[index];
        int[] reward = cfg.RewardCounts[index];
        List<UIActivitySuperGiftPackWindow.ItemPropInfo> infoList = GetInfoList(ids, reward);
        int needCreateCount = infoList.Count - parent.childCount;
        for (int i = 0; i < needCreateCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UISuperGiftPackItem>(parent, "Assets/ResBundles/Prefabs/UI/GiftPack/UISuperGiftPackItem.prefab");
            itemList.Add(item);
        }
        for (int i = 0; i < itemList.Count; i++)
        {
            // i <= Count - 1 is the same test as i < Count, so exactly the first infoList.Count
            // elements stay active.
            itemList[i].SetActivatedState(i <= infoList.Count - 1);
            if (i<=infoList.Count-1)
            {
                itemList[i].InitView(infoList[i],Vector3.one*1.2f);
                itemList[i].gameObject.GetOrAddComponent<LayoutElement>().minHeight = this.GetElementHeight(infoList[i].type,i);
            }
        }
    }
    
    /// <summary>
    /// The timer key is the constant's own name.
    /// </summary>
    private const string UIActivityCombineGiftPackTimer = nameof(UIActivityCombineGiftPackTimer);

    /// <summary>
    /// Remaining seconds are clamped at 0, so the label never shows a negative time. Once the value
    /// reaches 0, the timer removes itself after drawing the zero value.
    /// </summary>
    private void OnCountDown()
    {
	    long time = GameEntity.ActivityTerrain.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
	    time = time > 0 ? time : 0;
	    ui.time_MyText.SetText(TimeFormatUtils.ToString(time));
	    if (time <= 0)
	    {
		    GameEntity.TimerCtrl.RemoveTimerByKey(UIActivityCombineGiftPackTimer);
	    }
    }
    
    /// <summary>
    /// 返回具体方式显示元素
    /// </summary>
    /// <param name="itemProp"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    private float GetElementHeight(UIActivitySuperGiftPackWindow.ItemPropType itemProp ,int index)
    {
        // Prop gives 400. RareMgr and EpicMgr give 500 at list position 1 and 650 at any other
        // position. Device, and any other type, keeps 0. index is the element's position in its
        // column, not the pack index.
        float height = 0;
        switch (itemProp)
        {
            case UIActivitySuperGiftPackWindow.ItemPropType.Prop:
                height = 400; 
                break;
            case UIActivitySuperGiftPackWindow.ItemPropType.RareMgr:
            case UIActivitySuperGiftPackWindow.ItemPropType.EpicMgr:
                height = index == 1 ? 500 : 650;
                break;
        }
        return height;
    }
    
    /// <summary>
    /// 设置特效是否显示 
    /// </summary>
    /// <param name="isActive"></param>
    private void SetSpineActive(bool isActive)
    {
        ui.spineStar.SetActive(isActive);
        ui.spineCommon.SetActive(isActive);
    }

    /// <summary>
    /// 获取奖励显示
    /// </summary>
    /// <param name="ids"></param>
    /// <param name="rewards"></param>
    /// <returns></returns>
    private List<UIActivitySuperGiftPackWindow.ItemPropInfo> GetInfoList(int[] ids, int[] rewards)
    {
        List<UIActivitySuperGiftPackWindow.ItemPropInfo> list = new();
        // ids and rewards are read in parallel by i, so rewards must be at least as long as ids.
        for (int i = 0; i < ids.Length; i++)
        {
            GamePropsTypeEnum type = GamePropCfgHelper.GetPropType(ids[i]);
            if (type == GamePropsTypeEnum.DevicePiece)
            {
                list.Add(new UIActivitySuperGiftPackWindow.ItemPropInfo(UIActivitySuperGiftPackWindow.ItemPropType.Device, ids[i], rewards[i]));
            }
            else if (type == GamePropsTypeEnum.ManagerPiece)
            {
                // A manager piece of quality Rare1 maps to RareMgr; any other quality maps to
                // EpicMgr.
                EquipQuality quality = ManagerCfgHelper.GetMgrQuality(ids[i]);
                list.Add(new UIActivitySuperGiftPackWindow.ItemPropInfo(quality == EquipQuality.Rare1 ?  UIActivitySuperGiftPackWindow.ItemPropType.RareMgr:UIActivitySuperGiftPackWindow.ItemPropType.EpicMgr, ids[i], rewards[i]));
            }
            else
            {
                list.Add(new UIActivitySuperGiftPackWindow.ItemPropInfo(UIActivitySuperGiftPackWindow.ItemPropType.Prop, ids[i], rewards[i]));
            }
        }

        return list;
    }

    [EventBinding(nameof(GameEventDefines.Event_Store_Buy_Success))]
    private void OnBuySuccess(BaseEventArgs args)
    {
        // Purchase events that arrive while the window is not open are ignored.
        if (!IsOpening)
        {
            return;
        }

        // The event's string parameter is compared with each of the config's pay tags. A match on
        // any of the three packs closes the window.
        if (args is EventArgsOne<string> a)
        {
            for (int i = 0; i < cfg.PayTags.Length; i++)
            {
                if (a.param1 == cfg.PayTags[i])
                {
                    ToCloseWindow();
                }
            }
        }
    }
}
