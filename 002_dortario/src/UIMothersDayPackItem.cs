/*
 * Shows one pack row: reward cells built from the pack's reward ids and counts, a buy-limit
 * counter, and either a free, ad or paid button or a sold-out image. InitView stores the config
 * and starts updateView without awaiting it. updateView fills the reward list first, then sets the
 * buttons, then the name. The same refresh runs again on each MothersDay_BuyPackSuccess event.
 * Reward cells are kept in m_rewardItemList and reused across refreshes, and rewardUpdateVersion
 * lets a later refresh cut short an earlier one that is still waiting on cell creation.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Google.Protobuf.WellKnownTypes;
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class UIMothersDayPackItem : UIElement
{
    [UIViewBinding] private uiUIMothersDayPackItem ui;

    private readonly List<UIRewardItem2> m_rewardItemList = new();
    /// <summary>
    /// Incremented at the start of each reward-list refresh. A refresh that finds a different value
    /// after an await knows that a newer one has started.
    /// </summary>
    private int rewardUpdateVersion;
    private Data_MothersDayPack currentConfig;

    protected override async ETTask OnAwake()
    {
        ui.btnAD.AddListener(OnClickADBtn);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(Data_MothersDayPack packConfig)
    {
        currentConfig = packConfig;
        updateView().Coroutine();
    }

    private async ETTask updateView()
    {
        await UpdateRewardPackItemList();
        SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }

    private async ETTask UpdateRewardPackItemList()
    {
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        // Capture this refresh's number before any await. For example, the first call gets 1; if a
        // second call raises it to 2 while the first waits on CreateElement, the first stops after
        // its pending cell.
        var version = ++rewardUpdateVersion;
        for (var i = 0; i < rewards.Length; i++)
        {
            if (i >= m_rewardItemList.Count)
            {
                var item =
                    await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter
                        .transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                m_rewardItemList.Add(item);
                // A newer refresh began during the await. The new cell stays in the list so
                // indexes remain aligned, but it is hidden and this stale pass ends, leaving the
                // newer pass to set up the cells.
                if (version != rewardUpdateVersion)
                {
                    item.SetActivatedState(false);
                    return;
                }
            }

            var propItem = m_rewardItemList[i];
            propItem.SetActivatedState(true);
            propItem.InitView(rewards[i]);
            propItem.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            propItem.SetHasGetMask(false);
            propItem.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }

        // Cells beyond the current reward count are hidden rather than destroyed. For example, 5
        // cells and 3 rewards hide indexes 3 and 4, which stay available for reuse.
        if (rewards.Length < m_rewardItemList.Count)
            for (var i = rewards.Length; i < m_rewardItemList.Count; i++)
                m_rewardItemList[i].SetActivatedState(false);
    }

    private void SetGiftBtnNode()
    {
        // Day, Act and Infinite limit types use the paid button, while Free and AD each get their
        // own button. Any other type shows none of the three.
        var isSprintAct =
            currentConfig.SprintActLimitType == SprintActLimitType.Day ||
            currentConfig.SprintActLimitType == SprintActLimitType.Act ||
            currentConfig.SprintActLimitType == SprintActLimitType.Infinite;
        SetGiftBuyLimit(out var canBuy);
        var isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free;
        var canWatchAd = currentConfig.SprintActLimitType == SprintActLimitType.AD;
        ui.btnFree_Image.SetActive(isFree && !canWatchAd && canBuy);
        ui.btnAD.SetActive(!isFree && canWatchAd && canBuy);
        ui.btnPurchase_Image.SetActive(isSprintAct && canBuy);
        ui.imgSoldOut.SetActive(!canBuy);
        ui.btnRedeem.SetActive(false);
        // A sold-out pack shows only the sold-out image and skips binding a product.
        if (!canBuy)
            return;
        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        if (isSprintAct)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
            ui.btnPurchase_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Cash);
            return;
        }

        if (isFree) ui.btnFree_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Free);
    }

    /// <summary>
    /// A LimitNum of zero means no cap: the text is hidden and canBuy stays true. Otherwise the
    /// bought count is clamped to the cap for display. For example, a limit of 3 with 5 bought
    /// shows 3/3 and sets canBuy to false.
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        var buyCount = GameEntity.DataCtrl.MothersDay.GetPackBuyCountById(currentConfig.Id);
        var limitCount = currentConfig.LimitNum;
        ui.txtBuyLimit.SetActive(limitCount > 0);
        if (limitCount == 0)
            return;
        if (buyCount > limitCount)
            buyCount = limitCount;
        if (buyCount >= limitCount) canBuy = false;
        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, limitCount);
    }

    private void OnClickADBtn()
    {
        // The ad button buys this fixed product rather than one looked up from Paytag.
        GameEntity.MothersDay.BuyPack(StoreProductEnum.ws_mothersday_adpack_1);
    }

    [EventBinding("MothersDay_BuyPackSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        updateView().Coroutine();
    }
}
