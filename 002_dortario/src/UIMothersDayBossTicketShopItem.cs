/*
 * Draws one pack in the boss ticket shop: its name, reward icons, a purchase, free or ad button
 * (or a sold-out mark), and a buy-limit counter. InitView stores the pack config and starts
 * RefreshView. A purchase-success event starts it again. RefreshView fills the reward icons first,
 * then sets the buttons from SprintActLimitType and the buy count, then sets the name. Reward
 * icons are pooled, and a version counter makes an earlier refresh stop once a later one has
 * begun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using DG.Tweening;
using ET;
using UnityEngine.UI;

public class UIMothersDayBossTicketShopItem : UIElement
{
    [UIViewBinding] private uiUIMothersDayBossTicketShopItem ui;

    private Data_WorldBoss_PackShop currentConfig;
    private readonly List<UIRewardItem2> rewardItemList = new List<UIRewardItem2>();
    /// <summary>
    /// Each UpdateRewardPackItemList call increments this counter. A refresh that sees a different
    /// value after an await stops.
    /// </summary>
    private int rewardUpdateVersion;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        rewardItemList.ForEach(e => e.Destroy());
    }

    public void InitView(Data_WorldBoss_PackShop config)
    {
        currentConfig = config;
        // Started without being awaited; OnPackBuySuccess also restarts it, and of two overlapping
        // refreshes the earlier stops at its next created icon.
        RefreshView().Coroutine();
    }

    private async ETTask RefreshView()
    {
        await UpdateRewardPackItemList();
        SetGiftBtnNode();
        ui.txtName.SetTextID(currentConfig.Name, currentConfig.Id);
    }

    private async ETTask UpdateRewardPackItemList()
    {
        // Reward ids and counts are paired by BaseRewardItem.CreateByRewardIds into one array, and
        // the loop walks that array.
        var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);
        var version = ++rewardUpdateVersion;
        for (int i = 0; i < rewards.Length; i++)
        {
            if (i >= rewardItemList.Count)
            {
                var item = await GameEntity.UICtrl.CreateElement<UIRewardItem2>(ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                rewardItemList.Add(item);
                // The new icon is added to the pool before the version check, so a newer refresh
                // can reuse it. It is deactivated here and left for that refresh to show.
                if (version != rewardUpdateVersion)
                {
                    item.SetActivatedState(false);
                    return;
                }
            }

            var rewardItem = rewardItemList[i];
            rewardItem.SetActivatedState(true);
            rewardItem.InitView(rewards[i]);
            rewardItem.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
            rewardItem.SetHasGetMask(false);
            rewardItem.SetRewardBgColor(ColorUtils.HexToColor("D1C2A5", 1));
        }

        // Hides pooled icons past the current reward count. With 5 pooled icons and 3 rewards,
        // indexes 3 and 4 are hidden.
        if (rewards.Length < rewardItemList.Count)
        {
            for (int i = rewards.Length; i < rewardItemList.Count; i++)
            {
                rewardItemList[i].SetActivatedState(false);
            }
        }
    }

    private void SetGiftBtnNode()
    {
        // 礼包可购买状态
        bool isGiftPurchaseable;
        switch (currentConfig.SprintActLimitType)
        {
            // Day, Week, Act and Infinite show the paid purchase button. Free and AD give false
            // here and are handled by their own flags below.
            case SprintActLimitType.Day or SprintActLimitType.Week or SprintActLimitType.Act or SprintActLimitType.Infinite:
                isGiftPurchaseable = true;
                break;
            default:
                isGiftPurchaseable = false;
                break;
        }
        
        // 判断按钮节点
        bool purchaseBtnNodeActive = isGiftPurchaseable; // 购买节点可见性
        // Must run before the nodes are toggled, because canBuy decides whether any buy button or
        // the sold-out image shows. It also updates the limit text.
        SetGiftBuyLimit(out bool canBuy);
        
        bool freeBtnNodeActive = currentConfig.SprintActLimitType == SprintActLimitType.Free; // 免费节点可见性
        bool adBtnNodeActive = currentConfig.SprintActLimitType == SprintActLimitType.AD; // 看广告节点可见性
        
        // 按钮节点显隐
        ui.btnFree_Image.SetActive(freeBtnNodeActive && !adBtnNodeActive && canBuy);
        ui.btnAD.SetActive(!freeBtnNodeActive && adBtnNodeActive && canBuy);
        ui.btnPurchase_Image.SetActive(purchaseBtnNodeActive && canBuy);
        
        ui.imgSoldOut.SetActive(!canBuy);
        
        ui.btnRedeem.SetActive(false);

        if (!canBuy)
        {
            return;
        }

        // 设置对应的按钮样式
        var productEnum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);
        // The AD type sets no product here, and sold-out packs returned above before any product
        // lookup.
        if (purchaseBtnNodeActive)
        {
            ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
            ui.btnPurchase_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Cash);
        }
        else if (freeBtnNodeActive)
        {
            ui.btnFree_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Free);
        }
    }
    
    /// <summary>
    /// 刷新限时礼包购买限制文字
    /// </summary>
    private void SetGiftBuyLimit(out bool canBuy)
    {
        canBuy = true;
        
        // 领取限制
        int buyCnt = GameEntity.DataCtrl.WorldBoss.GetPackBuyCount(currentConfig.Id);
        int limit = currentConfig.LimitNum;
        ui.txtBuyLimit.SetActive(limit > 0);
        // LimitNum 0 means no limit: the counter text is hidden and canBuy stays true.
        if (limit == 0)
        {
            return;
        }
        
        // Caps the displayed count at the limit. Five buys against a limit of 3 pass 3 and 3 to
        // the text and mark the pack as sold out.
        if (buyCnt > limit)
        {
            buyCnt = limit;
        }

        if (buyCnt >= limit)
        {
            canBuy = false;
        }
        ui.txtBuyLimit.SetTextID("SprintAct_4", buyCnt, limit);
    }
    
    #region 事件

    [EventBinding("WorldBoss_PackShop_PurchaseSuccess")]  
    private void OnPackBuySuccess(BaseEventArgs args)
    {
        // Refreshes after any pack purchase succeeds, not only this one, so buy counts and
        // sold-out state update.
        RefreshView().Coroutine();
    }

    #endregion
}
