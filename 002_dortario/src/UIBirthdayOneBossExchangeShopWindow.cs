/*
 * Shows the world boss exchange store window: a circular scroll view of store rows, the player's
 * store coin balance and a reward-phase countdown. OnAwake wires the close button, starts a
 * one-second timer, then builds the list. The scroll view calls OnScrollViewInit for each cell it
 * shows. Rows are cached by cell GameObject, so recycled cells keep their row element and only get
 * new data. storeItemIdList is shared between the list build and the cell callback. It is fetched
 * again when a product reaches its buy limit, and the cells are then redrawn. OnDestroy removes
 * the timer and destroys every cached row.
 */
using System;
using System.Collections.Generic;
using CircularScrollView;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;
using Object = UnityEngine.Object;

[UIWindowConfigBinding(250)]
public class UIBirthdayOneBossExchangeShopWindow : UIWindow
{
        #region 脚本工具生成的代码
        [UIViewBinding]
        private uiUIBirthdayOneBossExchangeShopWindow ui;
        #endregion
        
        /// <summary>
        /// OnAwake adds the timer under this key and OnDestroy removes it by the same key, so the
        /// two must stay identical.
        /// </summary>
        private const string TimeKeyBirthdayOneBossExchangeShopCountDown = "TimeKeyBirthdayOneBossExchangeShopCountDown";
        
        /// <summary>
        /// One row element per physical cell, not per product, since the scroll view reuses
        /// GameObjects.
        /// </summary>
        private readonly Dictionary<GameObject, UIBirthdayOneBossExchangeShopItem> exchangeShopItemDict = new Dictionary<GameObject, UIBirthdayOneBossExchangeShopItem>();
        private UICircularScrollView circularScrollView;
        /// <summary>
        /// Sorted product ids for the current activity. Cell number n reads index n - 1.
        /// </summary>
        private List<int> storeItemIdList = new List<int>();
        
        private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

        protected override async ETTask OnAwake()
        {
                ui.CloseButton.AddListener(ToCloseWindow);
                circularScrollView = ui.ScrollView.GetComponent<UICircularScrollView>();
                
                // Added before InitView so the countdown keeps updating every second while the
                // window is open.
                GameEntity.TimerCtrl.AddTimer(TimeKeyBirthdayOneBossExchangeShopCountDown, 1f, -1, RefreshCountDown, "Default");
                
                await InitView();
        }

        //关闭窗口时调用
        protected override void OnDestroy()
        {
                GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyBirthdayOneBossExchangeShopCountDown, false);
                
                exchangeShopItemDict.Values.ForEach(e => e.Destroy());
                exchangeShopItemDict.Clear();
        }

        private async ETTask InitView()
        {  
                // Fetched before ShowList so that the row count and the cell callback read the
                // same list.
                storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
                
                // The callback is registered before ShowList, which draws the cells with it.
                circularScrollView.Init(OnScrollViewInit);
                circularScrollView.ShowList(storeItemIdList.Count, true);

                RefreshCurrencyNumber();
                // Called once here so the countdown text is filled before the first timer tick.
                RefreshCountDown();
        }

        private void RefreshCurrencyNumber()
        {
                ui.CurrencyNumber.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)));
        }
        
        private void RefreshCountDown()
        {
                // The text is shown only in the GetReward state, but it is still rewritten on
                // every tick.
                ui.CountDownText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.GetReward);
                
                ui.CountDownText_MyText.SetTextID("ActRanking_5", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.GetRewardEndTime));
        }
        
        private void RefreshCircularScrollView()
        {
                // The list is fetched again first, so the UpdateList callbacks map cell numbers
                // onto the new order.
                storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
                
                circularScrollView.UpdateList();
        }

        private void OnScrollViewInit(GameObject go, int number)
        {
                // The scroll view callback is synchronous, so the async setup runs detached and is
                // not awaited here.
                InitStoreItem().Coroutine();
                
                return;

                async ETTask InitStoreItem()
                { 
                        // On a cell's first appearance, its row is created and awakened. Later
                        // calls for the same GameObject reuse it.
                        if (exchangeShopItemDict.TryGetValue(go, out var exchangeShopItem) == false)
                        {
                                exchangeShopItem = new UIBirthdayOneBossExchangeShopItem();
                                await exchangeShopItem.Awake(go);
                                exchangeShopItemDict.Add(go, exchangeShopItem);
                        }
                                
                        // Cell numbers are 1-based: number 1 reads storeItemIdList[0].
                        await exchangeShopItem.RefreshView(WorldBossCfgHelper.GetStoreConfigById(dataService.CurActivityId, storeItemIdList[number - 1]));
                }
        }

        #region 事件


        [EventBinding("Event_GamePropsNumChanged")]
        void OnPropsNumChanged(BaseEventArgs args)
        {
                if (args is EventArgsThree<int, bool, double> eventArgs)
                {
                        if (eventArgs.param1 == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
                        {
                                RefreshCurrencyNumber();
                        }
                }
        }
        #endregion
        
        [EventBinding("WorldBoss_Store_ReachedMaxBuyCount")]
        void OnReachedMaxBuyCount(BaseEventArgs args)
        {
                // The event's product id is not used; any valid event re-sorts and redraws the
                // whole list.
                if (!(args is EventArgsOne<int> eventArgs))
                {
                        return;
                }
                
               RefreshCircularScrollView();
        }
}
