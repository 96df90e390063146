/*
 * Window listing the current world-boss activity's store items in a circular scroll view, with the
 * player's IceSnowCoin total and a countdown refreshed every second. The scroll view calls
 * OnScrollViewInit for each slot. Each slot's GameObject gets one cached
 * UIChristmasBossExchangeShopItem, which is then filled with config found through storeItemIdList.
 * When a product reaches its purchase limit, the id list is reloaded and the visible slots are
 * refilled. OnDestroy removes the timer and destroys every cached item.
 */
using System.Collections.Generic;
using UnityEngine;
using Dortario.Framework;
using ET;
using Sirenix.Utilities;

[UIWindowConfigBinding(222)]
public class UIChristmasBossExchangeShopWindow : UIWindow
{
    #region 模板方法
    
    [UIViewBinding] private uiUIChristmasBossExchangeShopWindow ui;
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    private CircularScrollView.UICircularScrollView circularScrollView;
    /// <summary>
    /// Keyed by slot GameObject, so a slot the scroll view reuses keeps the same item controller
    /// instead of building a new one.
    /// </summary>
    private readonly Dictionary<GameObject, UIChristmasBossExchangeShopItem> exchangeShopItemDict
        = new Dictionary<GameObject, UIChristmasBossExchangeShopItem>();
    private List<int> storeItemIdList = new List<int>();
    private const string TimeKeyChristmasBossExchangeShopCountDown = "TimeKeyChristmasBossExchangeShopCountDown";
    
    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        circularScrollView = ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();
        // Schedules RefreshCountDown every second under this key. OnDestroy removes it with the
        // same key.
        GameEntity.TimerCtrl.AddTimer(TimeKeyChristmasBossExchangeShopCountDown, 1f, -1, RefreshCountDown);
        await InitView();
    }
    
    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyChristmasBossExchangeShopCountDown);
        exchangeShopItemDict.Values.ForEach(e => e.Destroy());
        exchangeShopItemDict.Clear();
    }
    #endregion

    private async ETTask InitView()
    {
        // The id list has to be loaded before ShowList, because the slot callbacks index into it.
        storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
        circularScrollView.Init(OnScrollViewInit);
        circularScrollView.ShowList(storeItemIdList.Count);
        RefreshCurrencyNumber();
        RefreshCountDown();
    }

    private void RefreshCurrencyNumber()
    {
        ui.CurrencyNumber.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.IceSnowCoin));
    }

    private void RefreshCountDown()
    {
        // The text is visible only in the GetReward state, but its content is rewritten on every
        // tick either way.
        ui.CountDownText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.GetReward);
        ui.CountDownText_MyText.SetTextID("ActRanking_5", 
            GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.GetRewardEndTime));
    }

    private void RefreshCircularScrollView()
    {
        // Reloads the sorted ids and refills the existing slots. No new count is passed, so the
        // slot count stays as set by ShowList.
        storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
        circularScrollView.UpdateList();
    }

    private void OnScrollViewInit(GameObject go, int number)
    {
        RefreshItem().Coroutine();

        async ETTask RefreshItem()
        {
            if (!exchangeShopItemDict.TryGetValue(go, out var item))
            {
                item = new UIChristmasBossExchangeShopItem();
                await item.Awake(go);
                exchangeShopItemDict.Add(go, item);
            }

            // number is 1-based here: slot 1 reads storeItemIdList[0].
            var config = WorldBossCfgHelper.GetStoreConfigById(dataService.CurActivityId, storeItemIdList[number - 1]);
            await item.RefreshView(config);
        }
    }
    
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnPropsNumChanged(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsThree<int, bool, double>;
        if (eventArgs != null
            && eventArgs.param1 == (int)PropsIdEnum.IceSnowCoin)
        {
            RefreshCurrencyNumber();
        }
    }

    [EventBinding("WorldBoss_Store_ReachedMaxBuyCount")]
    private void OnReachedMaxBuyCount(BaseEventArgs args)
    {
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs == null)
        {
            return;
        }
        RefreshCircularScrollView();
    }
}
