/*
 * Shows the world boss activity's exchange store as a recycled scroll list of store entries, along
 * with the player's store-coin balance and a countdown that is visible only in the GetReward
 * state. OnAwake wires the close button, starts a repeating countdown timer and builds the list.
 * OnDestroy removes that timer by the same key and destroys every cached item view. Store ids are
 * read into storeItemIdList before the scroll view is shown or updated, because the cell callback
 * indexes that list. Events refresh the balance when the store coin's count changes, and reload
 * the list when an entry reaches its purchase limit.
 */
using System.Collections.Generic;
using CircularScrollView;
using Dortario.Framework;
using Sirenix.Utilities;
using ET;

[UIWindowConfigBinding(259)]
public class UIEasterBossExchangeShopWindow : UIWindow
{
    [UIViewBinding]
    private uiUIEasterBossExchangeShopWindow ui;

    /// <summary>
    /// Timer key shared by AddTimer and RemoveTimerByKey; both calls must use the same string so
    /// the countdown stops when the window closes.
    /// </summary>
    private const string TimeKeyEasterBossExchangeShopCountDown = "TimeKeyEasterBossExchangeShopCountDown";
    
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    /// <summary>
    /// Item views are keyed by cell GameObject, so a recycled cell reuses its existing view instead
    /// of creating another.
    /// </summary>
    private readonly Dictionary<UnityEngine.GameObject, UIEasterBossExchangeShopItem> exchangeShopItemDict = new();
    
    private CircularScrollView.UICircularScrollView circularScrollView;

    private List<int> storeItemIdList = new();

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);

        circularScrollView = ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();
        GameEntity.TimerCtrl.AddTimer(TimeKeyEasterBossExchangeShopCountDown, 1.0f, -1, new TimerCallBack(RefreshCountDown));
        await InitView();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyEasterBossExchangeShopCountDown);
        exchangeShopItemDict.Values.ForEach(e => e.Destroy());
        exchangeShopItemDict.Clear();
    }

    private async ETTask InitView()
    {
        storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
        circularScrollView.Init(OnScrollViewInit);
        circularScrollView.ShowList(storeItemIdList.Count);
        RefreshCurrencyNumber();
        RefreshCountDown();
    }

    private void RefreshCurrencyNumber()
    {
        ui.CurrencyNumber.SetCurrencyCountText(
            GameEntity.BackpackCtrl.GetPropsCount(
                WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)));  
    }
    
    private void RefreshCountDown()
    {
        ui.CountDownText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.GetReward);
        ui.CountDownText_MyText.SetTextID("ActRanking_5",
            GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.GetRewardEndTime));
         
    }
    
    private void RefreshCircularScrollView()
    {
        // The list is reread before UpdateList so that cells redrawn through OnScrollViewInit pick
        // up the new order.
        storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
        circularScrollView.UpdateList();
    }
    
    private void OnScrollViewInit(UnityEngine.GameObject go, int number)
    {
        async ETTask InitItem()
        {
            if (!exchangeShopItemDict.TryGetValue(go, out var item))
            {
                item = new UIEasterBossExchangeShopItem();
                await item.Awake(go);
                exchangeShopItemDict.Add(go, item);
            }

            // The index is number - 1, so cell number 1 maps to storeItemIdList[0].
            await item.RefreshView(WorldBossCfgHelper.GetStoreConfigById(dataService.CurActivityId, storeItemIdList[number - 1]));
        }

        InitItem().Coroutine();
    }
    
    #region 事件
    
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnPropsNumChanged(BaseEventArgs args)
    {
        if (args is EventArgsThree<int, bool, double> eventArgs)
        {
            // Only a change to this activity's store coin triggers a refresh; other props and
            // other argument types are ignored.
            if (eventArgs.param1 == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
            {
                RefreshCurrencyNumber();
            }
        }
    }
    
    [EventBinding("WorldBoss_Store_ReachedMaxBuyCount")]
    private void OnReachedMaxBuyCount(BaseEventArgs args)
    {
        if (args is not EventArgsOne<int>)
        {
            return;
        }
        
        RefreshCircularScrollView();
    }
    
    #endregion
}
