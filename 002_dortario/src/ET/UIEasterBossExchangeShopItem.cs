/*
 * One row of the world boss exchange store. RefreshView stores the store config, shows the reward
 * in an embedded icon item and shows its name, price and limit area. It then refreshes the limit
 * text and the red dot. When the purchase cap is reached, the limit refresh puts the button into a
 * sold-out state. The red dot shows only when the config allows it, the row is not sold out and
 * the player has enough store coin for the price. Taps send a purchase for ProductID, and two
 * event handlers refresh the parts affected by exchange counts and coin counts.
 */
using Dortario.Framework;
using UnityEngine;

namespace ET
{
    public class UIEasterBossExchangeShopItem: UIElement
    {
        [UIViewBinding]
        private uiUIEasterBossExchangeShopItem ui;

        private Data_WorldBoss_Store currentConfig;
        private BaseRewardItem rewardItem;

        /// <summary>
        /// The icon item is built here rather than through UICtrl, attached to the AwardItem node
        /// in OnAwake and destroyed in OnDestroy.
        /// </summary>
        private readonly UIArenaSeasonRewardIconItem uiAwardItem = new UIArenaSeasonRewardIconItem();

        /// <summary>
        /// Shorthand for the world boss data, read on each access, used for exchange counts and cap
        /// checks.
        /// </summary>
        private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

        protected override async ETTask OnAwake()
        {
            ui.ExchangeButton_ButtonPress.AddListener(OnExchangeButtonClick);
            await uiAwardItem.Awake(ui.AwardItem.gameObject);
        }
        
        protected override void OnDestroy()
        {
            uiAwardItem.Destroy();
        }
        
        public async ETTask RefreshView(Data_WorldBoss_Store config)
        {
            currentConfig = config;
            //奖励
            rewardItem = BaseRewardItem.CreateByRewardId(currentConfig.RewardID, currentConfig.RewardNum);
            uiAwardItem.InitView(rewardItem, 1f);
            ui.AwardName.SetText(rewardItem.Name);
            //限购信息
            ui.LimitArea.SetActive(currentConfig.IsBuyLimit);
            //消耗
            ui.CurrencyNumber.SetText(currentConfig.Price.ToString());
            RefreshLimitInfo();
            RefreshRedDot();
        }
        
        private void RefreshLimitInfo()
        {
            // For example, 2 exchanges against a BuyLimit of 5 reads 2/5.
            ui.LimitValue.SetText(dataService.GetExchangeTimesById(currentConfig.ProductID)+"/"+currentConfig.BuyLimit);
            if (dataService.IsReachMaxBuyCount(currentConfig.ProductID))
            {
                ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
                // Turning off raycasts stops the button from taking taps, in addition to changing
                // its look.
                ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = false;
                ui.CurrencyIcon_Image.SetActive(false);
                ui.CurrencyNumber.SetActive(false);
                ui.SoldOutText_MyText.SetActive(true);
                ui.SoldOutMask.SetActive(true);
            }
            else
            {
                ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
                ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = true;
                ui.CurrencyIcon_Image.SetActive(true);
                ui.CurrencyNumber.SetActive(true);
                ui.SoldOutText_MyText.SetActive(false);
                ui.SoldOutMask.SetActive(false);
            }
        }

        private void RefreshRedDot()
        {
            // For example, a price of 300 with 250 store coins shows no dot, and 300 coins or more
            // show it unless the row is sold out.
            if (currentConfig.IsShowRedDot &&
                !dataService.IsReachMaxBuyCount(currentConfig.ProductID) &&
                GameEntity.BackpackCtrl.GetPropsCount(WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId), true) >=
                currentConfig.Price)
            {
                ui.RedDot.SetActive(true);
            }
            else
            {
                ui.RedDot.SetActive(false);
            }
        }
        
        private void OnExchangeButtonClick()
        {
            // Nothing refreshes here; the new count arrives through the exchange-times event.
            GameEntity.WorldBoss.BuyProduct(currentConfig.ProductID);
        }

        [EventBinding("WorldBoss_Store_ExchangeTimesChanged")]
        private void OnExchangeTimesChanged(BaseEventArgs args)
        {
            if (args is EventArgsOne<int> exchangeTimesChanged)
            {
                // Every row receives this event, so each row only refreshes when the changed
                // product is its own.
                if (exchangeTimesChanged.param1 == currentConfig.ProductID)
                {
                    RefreshLimitInfo();
                }
            }
        }
        
        [EventBinding("Event_GamePropsNumChanged")]
        private void OnPropsNumChanged(BaseEventArgs args)
        {
            if (args is EventArgsThree<int, bool, double> propsNumChanged)
            {
                // The coin id is looked up again for the current server activity; only param1, the
                // prop id, is used.
                if (propsNumChanged.param1 == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
                {
                    RefreshRedDot();
                }
            }
        }
    }
}
