/*
 * Popup shown when one gear material is short. It puts the prop's name in the title and shows the
 * material through a UIMaterialNotEnoughItem element. Only for BlackCrystalShardPropId can it also
 * show a quick-buy banner. To pick a pack, it records the missing amount, keeps the configured
 * store packs that can still be bought in their daily or weekly cycle, and takes the first one
 * whose rewards cover the shortfall, or else the last one kept. Both child elements are woken with
 * the window and destroyed with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using Dortario.Framework;
using ET;
using DG.Tweening;
using Text = TMPro.TextMeshProUGUI;


[UIWindowConfigBinding((int)UIWindowEnum.WindowID_Gear_NotEnoughNew)]
public class UIGearNotEnoughNewWindow : UIWindow
{
    /// <summary>
    /// This is the only prop id that can bring up the quick-buy banner.
    /// </summary>
    private const int BlackCrystalShardPropId = 301;

    [UIViewBinding] private uiUIGearNotEnoughNewWindow ui;
    private UIMaterialNotEnoughItem uiMaterialNotEnoughItem = new UIMaterialNotEnoughItem();
    private UIQuickBuyBanner banner = new UIQuickBuyBanner();

    /// <summary>
    /// Pairs of (prop id, missing count) that CompareNotEnoughList checks pack rewards against.
    /// </summary>
    private List<(int, double)> notEnoughList = new List<(int, double)>();
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        await uiMaterialNotEnoughItem.Awake(ui.UIMaterialNotEnoughItem.gameObject);
        await banner.Awake(ui.UIQuickBuyBanner.gameObject);
    }

    protected override void OnDestroy()
    {
        uiMaterialNotEnoughItem.Destroy();
        banner.Destroy();
    }

    protected override async ETTask OnBeforeHide()
    {
        // Stops the material item's timer on every hide, because the element itself lives until
        // the window is destroyed.
        uiMaterialNotEnoughItem.CloseTimer();
    }

    public void InitView(int propId, double needCount)
    {
        ui.txtTittle.SetTextID("Tips_1", GamePropCfgHelper.GetPropName(propId));
        uiMaterialNotEnoughItem.InitView(propId);
        CheckShowBanner(propId, needCount);
    }

    private void CheckShowBanner(int propId, double needCount)
    {
        if (propId != BlackCrystalShardPropId)
        {
            banner.SetActivatedState(false);
            return;
        }

        InitNotEnoughList(propId, needCount);
        StoreProductEnum storeProductEnum = GetUseProductEnum();
        // Visibility is set before the early return, so a banner left over from an earlier prop is
        // hidden when no pack fits.
        banner.SetActivatedState(storeProductEnum != StoreProductEnum.none);
        if (storeProductEnum == StoreProductEnum.none)
        {
            return;
        }
       
        banner.InitView(storeProductEnum);
    }

    private void InitNotEnoughList(int propId, double needCount)
    {
        // The missing amount is the need minus what is owned; for example, a need of 50 with 20
        // owned gives 30.
        needCount -= GameEntity.BackpackCtrl.GetPropsCount(propId);
        notEnoughList.Clear();
        notEnoughList.Add((propId, needCount));
    }

    private StoreProductEnum GetUseProductEnum()
    {
        StoreProductEnum[] productArray = NormalCfgHelper.Data.GearNoEnoughPaytags;
        List<StoreProductEnum> scheduleProduct = new List<StoreProductEnum>();
        for (int i = 0; i < productArray.Length; i++)
        {
            StoreProductEnum productPack = productArray[i];
            StoreSubPageEnum subPageEnum = StoreCfgHelper.GetSubPageEnum(productPack);
            // Packs on the everyday sub page are checked against a daily cycle, and all others
            // against a weekly one.
            if (StoreCfgHelper.IsCanPurchaseOnSalePack(productPack, subPageEnum == StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week))
            {
                scheduleProduct.Add(productPack);
            }
        }

        // With no purchasable pack the banner hides; with exactly one, that pack is used without
        // checking its rewards.
        if (scheduleProduct.Count <= 0)
        {
            return StoreProductEnum.none;
        }
        else if (scheduleProduct.Count == 1)
        {
            return scheduleProduct[0];
        }
        
        for (int i = 0; i < scheduleProduct.Count; i++)
        {
            StoreProductEnum productPack = scheduleProduct[i];
            var productCfg = StoreCfgHelper.GetProductCfg<Data_StoreRepetition_OnSale>(productPack);
            if (CompareNotEnoughList(productCfg.RewardsId, productCfg.RewardsCount))
            {
                return scheduleProduct[i];
            }
        }

        // If no pack covers the whole shortfall, the last purchasable pack in config order is
        // used.
        return scheduleProduct[scheduleProduct.Count - 1];
    }

    /// <summary>
    /// Counts reward entries that match a short prop and give at least its missing count, and
    /// returns true if that count reaches the list size. For example, a shortfall of (301, 30)
    /// against rewards [301] with counts [40] gives 1 of 1, so true; a count of [25] gives false.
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
}
