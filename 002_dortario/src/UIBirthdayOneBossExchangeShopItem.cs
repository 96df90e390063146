/*
 * Drives one row of the world boss exchange store: it shows a store entry's reward, price,
 * purchase limit and sold-out state, and sends a buy request when the button is pressed.
 * RefreshView must run before any click or event reaches the row, because every handler reads
 * currentConfig, which only RefreshView sets. Afterwards the row keeps itself current through two
 * events. A change in exchange times for its own product redraws the limit text and button state.
 * A change in the activity store coin count redraws the red dot.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIBirthdayOneBossExchangeShopItem : UIElement
{
        #region 脚本工具生成的代码
        [UIViewBinding]
        private uiUIBirthdayOneBossExchangeShopItem ui;
        #endregion

        /// <summary>
        /// Reward icon shown inside the row. The same instance is reused across RefreshView calls
        /// when the scroll view hands this row a different product, and it is destroyed together
        /// with the row.
        /// </summary>
        private readonly  UIArenaSeasonRewardIconItem uiAwardItem = new UIArenaSeasonRewardIconItem();
        /// <summary>
        /// Store entry the row currently shows. It is replaced on each RefreshView and read by
        /// every handler.
        /// </summary>
        private Data_WorldBoss_Store currentConfig;
        private BaseRewardItem rewardItem;
        /// <summary>
        /// Resolved from GameEntity on each access, not cached.
        /// </summary>
        private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

        protected override async ETTask OnAwake()
        {
                ui.ExchangeButton_ButtonPress.AddListener(OnExchangeButtonClick);
                // The icon is bound to the AwardItem child, so that child must exist on the row's
                // prefab.
                await uiAwardItem.Awake(ui.AwardItem.gameObject);
        }

        protected override void OnDestroy()
        {    
                uiAwardItem.Destroy();
        }

        public async ETTask RefreshView(Data_WorldBoss_Store config)
        {
                currentConfig = config;
                
                // The reward model is built from the entry's reward id and count; its Name fills
                // AwardName below.
                rewardItem = BaseRewardItem.CreateByRewardId(currentConfig.RewardID, currentConfig.RewardNum);
                
                uiAwardItem.InitView(rewardItem);
                ui.AwardName.SetText(rewardItem.Name);
                
                // The limit area is shown only for buy-limited entries, but RefreshLimitInfo still
                // writes LimitValue in every case.
                ui.LimitArea.SetActive(currentConfig.IsBuyLimit);
                
                ui.CurrencyNumber.SetText(currentConfig.Price.ToString());
                
                // Both refreshes read the currentConfig assigned above.
                RefreshLimitInfo();
                RefreshRedDot();
        }

        private void RefreshLimitInfo()
        {
                // Writes exchanged count over limit, e.g. 3 exchanged with BuyLimit 5 gives "3/5".
                ui.LimitValue.SetText($"{dataService.GetExchangeTimesById(currentConfig.ProductID)}/{currentConfig.BuyLimit}");
                
                // Each branch sets every affected widget, because a recycled row may still show
                // the previous product's sold-out or available state.
                if (dataService.IsReachMaxBuyCount(currentConfig.ProductID))
                {
                        //售罄
                        ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
                        // With raycastTarget off the button gets no pointer input, so
                        // OnExchangeButtonClick cannot fire for a sold-out entry.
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
                // All three must hold: the entry opts in, it is not sold out, and the coin count
                // covers the price. For example, with price 100, holding 120 coins shows the dot
                // and holding 80 hides it.
                if (currentConfig.IsShowRedDot && !dataService.IsReachMaxBuyCount(currentConfig.ProductID)
                                               && GameEntity.BackpackCtrl.GetPropsCount(WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)) >= currentConfig.Price)
                {
                        ui.RedDot.SetActive(true);
                        return;
                }
                
                ui.RedDot.SetActive(false);
        }

        void OnExchangeButtonClick()
        {
                // Only sends the product id. Any change to the display arrives later through the
                // events below.
                GameEntity.WorldBoss.BuyProduct(currentConfig.ProductID);
        }

        [EventBinding("WorldBoss_Store_ExchangeTimesChanged")]
        void OnExchangeTimesChanged(BaseEventArgs args)
        {
                if (args is EventArgsOne<int> eventArgs)
                {
                        // Every row gets this event, so the id check limits the redraw to the row
                        // showing that product.
                        if (eventArgs.param1 == currentConfig.ProductID)
                        {
                                RefreshLimitInfo();
                        }
                }
        }

        [EventBinding("Event_GamePropsNumChanged")]
        void OnPropsNumChanged(BaseEventArgs args)
        {
                if (args is EventArgsThree<int, bool, double> eventArgs)
                {
                        // Only the coin used by the current server activity's store affects the
                        // red dot.
                        if (eventArgs.param1 == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
                        {
                                RefreshRedDot();
                        }
                }
        }
}
