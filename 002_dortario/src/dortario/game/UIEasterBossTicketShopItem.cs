/*
 * Renders one pack in the Easter boss ticket shop. InitView stores the pack config and starts
 * RefreshView, which fills the reward icons, chooses which buy button or sold-out mark to show,
 * and sets the name. A purchase-success event reruns the same refresh, so the buy-limit count and
 * sold-out state update in place. Reward icons are pooled and restyled on each pass, so the item
 * can be rebound to another config.
 */
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using UnityEngine;

namespace Dortario.Game
{
    public class UIEasterBossTicketShopItem : UIElement
    {
        [UIViewBinding] private uiUIEasterBossTicketShopItem ui;

        /// <summary>
        /// Set by InitView and read throughout RefreshView, so a refresh needs InitView to have run
        /// first.
        /// </summary>
        private Data_WorldBoss_PackShop currentConfig;
        private readonly List<UIRewardItem2> rewardItemList = new();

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
            // Not awaited, so InitView returns before any missing reward icons are created.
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
            // Reward ids and counts are paired by index into reward items.
            var rewards = BaseRewardItem.CreateByRewardIds(currentConfig.RewardIds, currentConfig.RewardNums);

            for (int i = 0; i < rewards.Length; i++)
            {
                // Creates an icon only when the pool is shorter than the reward list. Existing
                // icons are reused and fully restyled on every pass.
                if (i >= rewardItemList.Count)
                {
                    var rewardItem = await GameEntity.UICtrl.CreateElement<UIRewardItem2>
                        (ui.tranRewardItemList_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/Common/UIRewardItem2.prefab");
                    rewardItemList.Add(rewardItem);
                }

                var rewardItem2 = rewardItemList[i];
                rewardItem2.SetActivatedState(true);
                rewardItem2.InitView(rewards[i]);
                rewardItem2.SetBgSprite("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Img_Box_R25.png");
                rewardItem2.SetHasGetMask(false);
                rewardItem2.SetRewardBgColor("D1C2A5".HexToColor());
            }

            // Hides leftover icons. For example, 2 rewards after a pack with 4 hides indices 2 and
            // 3.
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
            // Day, Week, Act and Infinite limit types are sold for cash, while Free and AD each
            // get their own button. Any other type shows none of the three buttons.
            var isInTime = currentConfig.SprintActLimitType 
                is SprintActLimitType.Day or SprintActLimitType.Week or SprintActLimitType.Act or SprintActLimitType.Infinite;
            // Computes canBuy from the bought count and also updates the limit label.
            SetGiftBuyLimit(out var canBuy);
            var isFree = currentConfig.SprintActLimitType == SprintActLimitType.Free;
            var isAd = currentConfig.SprintActLimitType == SprintActLimitType.AD;
            
            ui.btnFree_Image.SetActive(isFree && !isAd && canBuy);
            ui.btnAD.SetActive(!isFree && isAd && canBuy);
            ui.btnPurchase_Image.SetActive(isInTime && canBuy);
            // The sold-out mark shows only once the limit is reached. The redeem button is always
            // hidden here.
            ui.imgSoldOut.SetActive(!canBuy);
            ui.btnRedeem.SetActive(false);
            if (!canBuy)
            {
                return;
            }
            var productEnum = StoreCfgHelper.GetProductEnumByPaytag(currentConfig.Paytag);

            // Only the cash and free buttons are bound to a store product. AD packs get none here.
            if (isInTime)
            {
                ui.txtPrice.SetText(GameEntity.IAPCtrl.GetLocalPrice(productEnum));
                ui.btnPurchase_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Cash);
            }
            else if (isFree)
            {
                ui.btnFree_PurchaseButton.SetProduct(productEnum, StorePriceEnum.Free);
            }
        }
        
        /// <summary>
        /// A limit of 0 means unlimited: the label is hidden and canBuy stays true. Otherwise the
        /// bought count is clamped for display. For example, 5 bought with a limit of 3 shows 3 of
        /// 3 and sets canBuy to false.
        /// </summary>
        private void SetGiftBuyLimit(out bool canBuy)
        {
            canBuy = true;
            var purchasedCount = GameEntity.DataCtrl.WorldBoss.GetPackBuyCount(currentConfig.Id);
            var limitCount = currentConfig.LimitNum;
            ui.txtBuyLimit.SetActive(limitCount > 0);
            if (limitCount == 0)
            {
                return;
            }

            if (purchasedCount > limitCount)
            {
                purchasedCount = limitCount;
            }

            if (purchasedCount >= limitCount)
            {
                canBuy = false;
            }

            ui.txtBuyLimit.SetTextID("SprintAct_4", purchasedCount, limitCount);
        }
        
        #region 消息
        #region 购买成功
        /// <summary>
        /// Reruns this item's refresh after any pack purchase. The handler ignores which pack was
        /// bought.
        /// </summary>
        [EventBinding("WorldBoss_PackShop_PurchaseSuccess")]
        private void OnPackBuySuccess(BaseEventArgs args)
        {
            RefreshView().Coroutine();
        }
        #endregion
        #endregion
    }
}
