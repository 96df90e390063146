/*
 * Hosts the boss exchange shop window. On awake it starts a repeating countdown timer, fetches the
 * sorted store id list for the current activity and hands its length to a circular scroll view,
 * which calls back to bind each cell. Cells are wrapped in UIMothersDayBossExchangeShopItem
 * instances cached per GameObject, so a reused cell is awakened once and afterwards only rebound.
 * The header coin count follows prop-change events, and a max-buy-count event refetches the list
 * and rebinds the cells. OnDestroy removes the timer and destroys every cached cell.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;

[UIWindowConfigBinding((int)UIWindowEnum.UIMothersDayBossExchangeShopWindow)]
public class UIMothersDayBossExchangeShopWindow : UIWindow
{
    [UIViewBinding]
    private uiUIMothersDayBossExchangeShopWindow ui;

    /// <summary>
    /// The same key registers the countdown in OnAwake and removes it in OnDestroy.
    /// </summary>
    private const string TimeKeyMothersDayBossExchangeShopCountDown = "TimeKeyMothersDayBossExchangeShopCountDown";

    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    /// <summary>
    /// Maps each scroll-view cell GameObject to its wrapper, and lists the wrappers OnDestroy must
    /// destroy.
    /// </summary>
    private readonly Dictionary<UnityEngine.GameObject, UIMothersDayBossExchangeShopItem> exchangeShopItemDict = new();
    private List<int> storeItemIdList = new List<int>();
    
    private CircularScrollView.UICircularScrollView circularScrollView;

    protected override async ETTask OnAwake()
    {
        ui.CloseButton.AddListener(ToCloseWindow);
        circularScrollView = ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();

        GameEntity.TimerCtrl.AddTimer(TimeKeyMothersDayBossExchangeShopCountDown, 1,
            -1, RefreshCountDown);

        await InitView();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyMothersDayBossExchangeShopCountDown);
        
        exchangeShopItemDict.Values.ForEach(e => e.Destroy());
        exchangeShopItemDict.Clear();
    }

    private async ETTask InitView()
    {
        storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);

        // The cell callback is registered before ShowList so that the cells it shows can be bound.
        circularScrollView.Init(OnScrollViewInit);
        circularScrollView.ShowList(storeItemIdList.Count, true);
        
        RefreshCurrencyNumber();
        RefreshCountDown();
    }

    private void RefreshCurrencyNumber()
    {
        ui.CurrencyNumber.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(
            WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)));
    }

    private void RefreshCountDown()
    {
        // The text is rewritten on every tick but is visible only while the activity is in the
        // GetReward state.
        ui.CountDownText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.GetReward);
        ui.CountDownText_MyText.SetTextID("ActRanking_5", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.GetRewardEndTime));
    }

    private void RefreshCircularScrollView()
    {
        // The list is refetched before UpdateList so that rebound cells index into the current
        // ordering.
        storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
        circularScrollView.UpdateList();
    }

    private void OnScrollViewInit(UnityEngine.GameObject go, int number)
    {
        InitGridItem(go, number).Coroutine();
        return;

        async ETTask InitGridItem(UnityEngine.GameObject go, int number)
        {
            if (!exchangeShopItemDict.TryGetValue(go, out var shopItem))
            {
                shopItem = new UIMothersDayBossExchangeShopItem();
                await shopItem.Awake(go);

                exchangeShopItemDict.Add(go, shopItem);
            }

            // The scroll index is 1-based here: number 1 reads storeItemIdList[0].
            await shopItem.RefreshView(
                WorldBossCfgHelper.GetStoreConfigById(dataService.CurActivityId, storeItemIdList[number - 1]));
        }
    }

    [EventBinding("Event_GamePropsNumChanged")]
    private void OnPropsNumChanged(BaseEventArgs args)
    {
        if (args is EventArgsThree<int, bool, double> agrgsThree &&
            agrgsThree.param1 == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
        {
            RefreshCurrencyNumber();
        }
    }

    [EventBinding("WorldBoss_Store_ReachedMaxBuyCount")]
    private void OnReachedMaxBuyCount(BaseEventArgs args)
    {
        // Any event of this argument type rebinds all visible cells, not just one product.
        if (!(args is EventArgsOne<int> eventArgsOne))
        {
            return;
        }

        RefreshCircularScrollView();
    }
}
