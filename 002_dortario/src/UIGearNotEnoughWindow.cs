/*
 * Popup for building a blueprint when materials are short. InitView stores the print info.
 * InitContent then shows the quality background and icon, lists each missing material, prices the
 * whole shortfall in diamonds on the Yes button and may show a quick-buy banner. Yes spends the
 * diamonds and adds every missing amount. No closes all windows and sends the player to the
 * Explore tab with the AFK income window. GetNotEnoughList fills needDiamond and notEnoughList;
 * the button, banner and purchase steps read them. needDiamond only grows there, so Reset must run
 * before each rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using MoreMountains.Feedbacks;
using DG.Tweening;
using Dortario.Framework;
using ET;
using Text = TMPro.TextMeshProUGUI;


[UIWindowConfigBinding((int)UIWindowEnum.WindowID_Gear_NotEnough)]
public class UIGearNotEnoughWindow : UIWindow
{
    private const int BlackCrystalShardPropId = 301;
    private const int GoldPropId = 302;

    [UIViewBinding] private uiUIGearNotEnoughWindow ui;

    private PrintInfo info;
    /// <summary>
    /// Diamond price of the whole shortfall; GetNotEnoughList adds to it, so it has to be zeroed
    /// first.
    /// </summary>
    private double needDiamond;
    /// <summary>
    /// Pooled need-prop elements; the pool grows on demand and never shrinks, and unused elements
    /// are hidden.
    /// </summary>
    private List<UINeedPropItem> propItemList = new List<UINeedPropItem>();
    private List<(int, double)> notEnoughList = new List<(int, double)>();

    private UIQuickBuyBanner banner;
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(OnClickClose);
        ui.btnNo.AddListener(OnClickNo);
        ui.btnYes.AddListener(OnClickYes);
        banner = new UIQuickBuyBanner();
        await banner.Awake(ui.quickBuyNode.transform.Find("#UIQuickBuyBanner#").gameObject);
    }

    protected override void OnDestroy()
    {
        propItemList.ForEach(item => item.Destroy());
    }

    public void InitView(PrintInfo info)
    {
        this.info = info;
        // A blueprint id of zero or less closes the window without filling anything.
        if (info.BlueprintId <= 0)
        {
            OnClickClose();
            return;
        }
        Reset();
        // Not awaited, so InitView returns before element prefabs finish loading and the list is
        // filled.
        InitContent().Coroutine();
    }

    private void Reset()
    {
        needDiamond = 0;
    }
    
    private async ETTask InitContent()
    {
        string qualityBgPath = EquipQualityCfgHelper.GetQualityBgPath(BlueprintCfgHelper.GetPrintQuality(info.BlueprintId));
        string iconPath = BlueprintCfgHelper.GetPrintIconPath(info.BlueprintId);
        ui.propBg.SetSpritePath(qualityBgPath);
        ui.propIcon.SetSpritePath(iconPath);
        // Awaited so that needDiamond and notEnoughList are complete before the button and banner
        // read them.
        await UpdateNeedProp();
        InitBtn();
        CheckShowBanner();
    }
    
    private async ETTask UpdateNeedProp()
    {
        notEnoughList = GetNotEnoughList();
        // Only the missing number of elements is created; for example, 3 shortfalls with 1 pooled
        // element creates 2.
        if (notEnoughList.Count > propItemList.Count)
        {
            int count = notEnoughList.Count - propItemList.Count;
            await CreateNeedPropItems(count);
        }

        UINeedPropItem item;
        for (int i = 0; i < propItemList.Count; i++)
        {
            item = propItemList[i];
            // Elements past the shortfall count are hidden rather than destroyed, so a later
            // rebuild can reuse them.
            if (i < notEnoughList.Count)
            {
                item.SetActivatedState(true);
                item.InitView(notEnoughList[i].Item1, notEnoughList[i].Item2);
                continue;
            }
            item.SetActivatedState(false);
        }
    }

    private void InitBtn()
    {
        ui.btnNeedCostTxt_MyText.SetText(UnitUtils.ConvertCurrencyFormatDynamic(needDiamond));
        // When diamonds are short, the price text takes a fixed hex colour and the Yes button is
        // grayed; OnClickYes still checks the cost again through CostProps.
        bool isEnough = GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, needDiamond);
        ui.btnNeedCostTxt_MyText.SetColor(isEnough ? Color.white : ColorUtils.HexToColor("D73E3E"));
        if (!isEnough)
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.btnYes, ui.btnNeedCostTxt_MyText.GetComponent<Text2DOutline>());
        }
        else
        {
            UIHelper.ResetBtnAndText2DOutline(ui.btnYes, ui.btnNeedCostTxt_MyText.GetComponent<Text2DOutline>());
        }
    }

    private List<(int, double)> GetNotEnoughList()
    {
        List<(int, double)> result = new List<(int, double)>();
        var needCostPropDetail = BlueprintCfgHelper.GetPrintBuildNeedProps(info);
        foreach (var propDetail in needCostPropDetail)
        {
            var propId = propDetail.AwardPropID;
            var haveCount = GameEntity.BackpackCtrl.GetPropsCount(propId);
            if (haveCount < propDetail.AwardPropCount)
            {
                double notEnoughCount = propDetail.AwardPropCount - haveCount;
                result.Add((propId, notEnoughCount));
                needDiamond += notEnoughCount * GetPropConvertNum(propId);
            }
        }

        // The sum is rounded up once and then scaled. For example, 30 missing shards at a minute
        // income of 4 add 7.5, which becomes 8 before it is multiplied by
        // FactorZ2BuyGearMaterial1.
        needDiamond = Math.Ceiling(needDiamond) * NormalCfgHelper.Data.FactorZ2BuyGearMaterial1;

        return result;
    }

    /// <summary>
    /// Diamond rate per missing unit. For BlackCrystalShardPropId it is one over
    /// GetGearMaterial1MinuteIncome. Other ids are looked up in row 0 of GearNoEnoughConvertNums,
    /// and the rate is read at the same index in row 1. An id not in the table costs 0.
    /// </summary>
    private double GetPropConvertNum(int propId)
    {
        if (propId == BlackCrystalShardPropId)
        {
            return 1d / BattleAFKIncomeCfgHelper.GetGearMaterial1MinuteIncome();
        }
        
        var convertInfo = NormalCfgHelper.Data.GearNoEnoughConvertNums;
        var idArray = convertInfo[0];
        for (int i = 0; i < idArray.Length; i++)
        {
            if (idArray[i] == propId)
            {
                return convertInfo[1][i];
            }
        }

        return 0;
    }
    
    /// <summary>
    /// Each element is awaited before the next is created under needPropContent, so pool order
    /// matches list order.
    /// </summary>
    private async ETTask CreateNeedPropItems(int needCount)
    {
        for (int i = 0; i < needCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UINeedPropItem>(ui.needPropContent.transform,
                "Assets/ResBundles/Prefabs/UI/QuickBuy/UINeedPropItem.prefab");
            propItemList.Add(item);
        }
    }

    #region 快捷直购

    private void CheckShowBanner()
    {
        StoreProductEnum storeProductEnum = GetUseProductEnum();
        ui.quickBuyNode.SetActive(storeProductEnum != StoreProductEnum.none);
        if (storeProductEnum == StoreProductEnum.none)
        {
            return;
        }
        banner.InitView(storeProductEnum);
    }
    
    private StoreProductEnum GetUseProductEnum()
    {
        StoreProductEnum[] productArray = NormalCfgHelper.Data.GearNoEnoughPaytags;
        List<StoreProductEnum> scheduleProduct = new List<StoreProductEnum>();
        for (int i = 0; i < productArray.Length; i++)
        {
            StoreProductEnum productPack = productArray[i];
            StoreSubPageEnum subPageEnum = StoreCfgHelper.GetSubPageEnum(productPack);
            if (StoreCfgHelper.IsCanPurchaseOnSalePack(productPack, subPageEnum == StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week))
            {
                scheduleProduct.Add(productPack);
            }
        }

        if (scheduleProduct.Count <= 0)
        {
            return StoreProductEnum.none;
        }
        else if (scheduleProduct.Count == 1)
        {
            return scheduleProduct[0];
        }
        
        // With several purchasable packs, the first whose rewards cover every shortfall entry
        // wins; otherwise the last purchasable pack is used.
        for (int i = 0; i < scheduleProduct.Count; i++)
        {
            StoreProductEnum productPack = scheduleProduct[i];
            var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreRepetition_OnSale>(productPack);
            if (CompareNotEnoughList(productCfg.RewardsId, productCfg.RewardsCount))
            {
                return scheduleProduct[i];
            }
        }

        return scheduleProduct[scheduleProduct.Count - 1];
    }
    
    /// <summary>
    /// Checks the whole shortfall list: a shortfall of gold and shards needs two reward entries,
    /// each matching one prop and at least as large as its missing count.
    /// </summary>
    private bool CompareNotEnoughList(int[] rewardIds, double[] rewardCounts)
    {
        int sameCount = 0;
        for (int i = 0; i < rewardIds.Length; i++)
        {
            var rewardCount = rewardCounts[i];
            for (int j = 0; j < notEnoughList.Count; j++)
            {
                var needCount = notEnoughList[j].Item2;
                if (rewardIds[i] == notEnoughList[j].Item1 && rewardCount >= needCount)
                {
                    sameCount++;
                    break;
                }
            }
        }

        if (sameCount >= notEnoughList.Count)
        {
            return true;
        }
        
        return false;
    }

    #endregion
    
    private void OnClickClose()
    {
        ToCloseWindow();
    }

    private void OnClickNo()
    {
        // Closes every open window, not only this one, before switching to the Explore tab and
        // opening the AFK income window.
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.MainTab.SetTab(MainTabEnum.Explore);
        GameEntity.UICtrl.OpenWindow<UIAFKIncomeWindow>();
    }

    private void OnClickYes()
    {
        bool isEnough = GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, needDiamond);
        // If CostProps returns false, nothing is granted and the window stays open.
        if (!isEnough) return;
        int count = notEnoughList.Count;
        for (int i = 0; i < count; i++)
        {
            // Only gold grants are reported to event tracking, with the amount granted.
            if (notEnoughList[i].Item1 == GoldPropId)
            {
                GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gem_get6, notEnoughList[i].Item2);
            }
            GameEntity.BackpackCtrl.AddProps(notEnoughList[i].Item1, notEnoughList[i].Item2);
        }
        // Fired after every missing amount has been added, and before the window closes.
        GameEntity.EventCtrl.TriggerEvent("Blueprint_GearNotEnough_BuyInDimaond");
        ToCloseWindow();
    }
}
