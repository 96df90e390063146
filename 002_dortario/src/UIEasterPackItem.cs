/*
 * Renders one Easter pack row: its name, its reward icons, its buy limit and the button that fits
 * its purchase type. InitView stores the config and starts updateView without waiting, which fills
 * the rewards first and then the buttons and title. Reward widgets are pooled in m_rewardItemList
 * and reused across configs, and extra widgets are hidden. A version counter stops an older reward
 * update from going on once a newer one has started. A successful pack purchase redraws the row.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIEasterPackItem : UIElement
{
    [UIViewBinding]
    private uiUIEasterPackItem ui = null;
    
    private readonly List<UIRewardItem2> m_rewardItemList = new List<UIRewardItem2>();
    /// <summary>
    /// Bumped on every reward update; an update that finds a different value after an await stops.
    /// </summary>
    private int rewardUpdateVersion;

    private Data_EasterPack currentConfig;
    
    protected override async ETTask OnAwake()
    {
        ui.btnAD.AddListener(OnClickADBtn);
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// Called again for each recycled row, so every field must be fully rewritten for the new
    /// config.
    /// </summary>
    public void InitView(Data_EasterPack packConfig)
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
        // Captured before any await so that a later InitView can make this run stale.
        var version = ++rewardUpdateVersion;

        for (int i = 0; i < rewards.Length; i++)
        {
            // Creates widgets only when the pool is shorter than the reward list, so the pool only
            // grows.
            if (i >= m_rewardItemList.Count)
            {
                var rewardItem = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                m_rewardItemList.Add(rewardItem);
                // A newer update began while this widget loaded. The widget stays in the pool but
                // is hidden, and this run returns at once.
                if (version != rewardUpdateVersion)
                {
                    rewardItem.SetActivatedState(false);
                    return;
                }
            }

            var item = m_rewardItemList[i];
            item.SetActivatedState(true);
            item.InitView(rewards[i]);
            
            item.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            item.SetHasGetMask(false);
            item.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5"));
        }

        // Example: with 5 pooled widgets and 3 rewards, widgets 3 and 4 are hidden but kept for
        // reuse.
        if (rewards.Length < m_rewardItemList.Count)
        {
            for (var i = rewards.Length; i < m_rewardItemList.Count; i++)
            {
                m_rewardItemList[i].SetActivatedState(false);
            }
        }
    }
    
    private void SetGiftBtnNode()
    {
        // Day, Act and Infinite limit types are all paid purchases shown with a price.
        var isIAP = currentConfig.SprintActLimitType == SprintActLimitType.Day ||
                    currentConfig.SprintActLimitType == SprintActLimitType.Act ||
                    currentConfig.SprintActLimitType == SprintActLimitType.Infinite;
        
        // Runs before the button states are set, since every button depends on canBuy.
        SetGiftBuyLimit(out var canBuy);

        var isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free;
        var isAD = currentConfig.SprintActLimitType == SprintActLimitType.AD;

        // At most one buy button shows, and none shows once the pack is sold out; the sold-out
        // image shows instead.
        ui.btnFree_Image.SetActive(isFree && !isAD && canBuy);
        ui.btnAD.SetActive(!isFree && isAD && canBuy);
        ui.btnPurchase_Image.SetActive(isIAP && canBuy);
        ui.imgSoldOut.SetActive(!canBuy);
        ui.btnRedeem.SetActive(false);
        // Price and product setup is skipped for sold-out packs.
        if (!canBuy) return;
        
        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        if (isIAP)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
            ui.btnPurchase_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Cash);
        }
        else if (isFree)
        {
            ui.btnFree_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Free);
        }
    }

    private void SetGiftBuyLimit(out bool canBuy)
    {
        // A limitNum of 0 means unlimited: the limit text is hidden and canBuy stays true.
        canBuy = true;
        var buyCount = GameEntity.DataCtrl.Easter.GetPackBuyCountById(currentConfig.Id);
        var limitNum = currentConfig.LimitNum;

        ui.txtBuyLimit.SetActive(limitNum > 0);
        if (limitNum == 0)
            return;

        // Clamps the shown count. Example: buyCount 5 with limitNum 3 shows 3/3 and sets canBuy to
        // false.
        if (buyCount > limitNum)
            buyCount = limitNum;
        if (buyCount >= limitNum)
            canBuy = false;
        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCount, limitNum);
    }

    /// <summary>
    /// Buys a fixed product whatever the row's config.
    /// </summary>
    private void OnClickADBtn()
    {
        GameEntity.Easter.BuyPack(StoreProductEnum.ws_easter_adpack_1);
    }

    /// <summary>
    /// Every row redraws on any pack purchase, not only the one bought.
    /// </summary>
    [EventBinding("Easter_BuyPackSuccess")]
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        updateView().Coroutine();
    }
}
