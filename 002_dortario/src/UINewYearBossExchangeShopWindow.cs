/*
 * Runs the New Year boss exchange shop window, which lists store entries in a circular scroll view
 * and shows the store coin count and a reward-phase countdown. OnAwake wires the close button,
 * starts a keyed countdown timer and calls InitView. Each visible row is an item element cached
 * per GameObject and refreshed from the store config for its index. Prop-count and max-buy events
 * refresh the coin text and list, and OnDestroy stops the timer and destroys every cached element.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

/// <summary>
/// Holds the cached widgets of one shop row, found by path in Awake; the ExchangeButton,
/// CurrencyIcon and SoldOutText nodes are each read twice, once per component type.
/// </summary>
public class uiUINewYearBossExchangeShopItem : MonoBehaviour
{
public UnityEngine.UI.Image Background;
public MyText AwardName;
public UnityEngine.RectTransform AwardItem;
public UnityEngine.UI.HorizontalLayoutGroup LimitArea;
public MyText LimitValue;
public ButtonPress ExchangeButton_ButtonPress;
public UnityEngine.UI.HorizontalLayoutGroup ExchangeButton_HorizontalLayoutGroup;
public UnityEngine.UI.Image CurrencyIcon_Image;
public UnityEngine.UI.LayoutElement CurrencyIcon_LayoutElement;
public MyText CurrencyNumber;
public MyText SoldOutText_MyText;
public UnityEngine.UI.LayoutElement SoldOutText_LayoutElement;
public UnityEngine.UI.Image SoldOutMask;
public UnityEngine.UI.Image RedDot;

private void Awake()
{
this.Background = this.transform.Find("Background").GetComponent<UnityEngine.UI.Image>();
this.AwardName = this.transform.Find("Background/AwardName").GetComponent<MyText>();
this.AwardItem = this.transform.Find("Background/AwardItem#").GetComponent<UnityEngine.RectTransform>();
this.LimitArea = this.transform.Find("Background/LimitArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
this.LimitValue = this.transform.Find("Background/LimitArea/LimitValue").GetComponent<MyText>();
this.ExchangeButton_ButtonPress = this.transform.Find("Background/ExchangeButton").GetComponent<ButtonPress>();
this.ExchangeButton_HorizontalLayoutGroup = this.transform.Find("Background/ExchangeButton").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
this.CurrencyIcon_Image = this.transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<UnityEngine.UI.Image>();
this.CurrencyIcon_LayoutElement = this.transform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<UnityEngine.UI.LayoutElement>();
this.CurrencyNumber = this.transform.Find("Background/ExchangeButton/CurrencyNumber").GetComponent<MyText>();
this.SoldOutText_MyText = this.transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<MyText>();
this.SoldOutText_LayoutElement = this.transform.Find("Background/ExchangeButton/SoldOutText").GetComponent<UnityEngine.UI.LayoutElement>();
this.SoldOutMask = this.transform.Find("Background/SoldOutMask").GetComponent<UnityEngine.UI.Image>();
this.RedDot = this.transform.Find("Background/RedDot").GetComponent<UnityEngine.UI.Image>();
}
}

[UIWindowConfigBinding(239)]
public class UINewYearBossExchangeShopWindow : UIWindow
{
[UIViewBinding] private uiUINewYearBossExchangeShopWindow ui;
/// <summary>
/// The same key is used by AddTimer in OnAwake and RemoveTimerByKey in OnDestroy, so the two must
/// stay identical.
/// </summary>
private const string TimeKeyNewYearBossExchangeShopCountDown = "TimeKeyNewYearBossExchangeShopCountDown";
private CircularScrollView.UICircularScrollView circularScrollView;
/// <summary>
/// Keeps one element per scroll-view GameObject, so a row object handed back for another index is
/// only refreshed, not awoken again.
/// </summary>
private readonly Dictionary<GameObject, UINewYearBossExchangeShopItem> exchangeShopItemDict = new Dictionary<GameObject, UINewYearBossExchangeShopItem>();
private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
private List<int> storeItemIdList = new List<int>();

protected override async ETTask OnAwake()
{
this.ui.CloseButton.AddListener(this.ToCloseWindow);
this.circularScrollView = this.ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();
GameEntity.TimerCtrl.AddTimer(TimeKeyNewYearBossExchangeShopCountDown, 1f, -1, this.RefreshCountDown);
await this.InitView();
}

protected override void OnDestroy()
{
GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyNewYearBossExchangeShopCountDown);
this.exchangeShopItemDict.Values.ForEach(e => e.Destroy());
this.exchangeShopItemDict.Clear();
}

private async ETTask InitView()
{
// The id list is loaded before Init and ShowList because the scroll view's item callback reads it
// by index.
this.storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
this.circularScrollView.Init(this.OnScrollViewInit);
this.circularScrollView.ShowList(this.storeItemIdList.Count);
// Fills the currency and countdown at once instead of waiting for the first timer tick.
this.RefreshCurrencyNumber();
this.RefreshCountDown();
}

private void RefreshCurrencyNumber()
{
this.ui.CurrencyNumber.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)));
}

private void RefreshCountDown()
{
      // The countdown is visible only in the GetReward state, but its text is rewritten on every
      // tick either way.
      this.ui.CountDownText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.GetReward);
this.ui.CountDownText_MyText.SetTextID("ActRanking_5", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.WorldBoss.GetRewardEndTime, Language.Default));
}

private void RefreshCircularScrollView()
{
// Re-reads the sorted ids so that UpdateList redraws the visible rows against the current list.
this.storeItemIdList = WorldBossCfgHelper.GetSortedIdList(dataService.CurActivityId);
this.circularScrollView.UpdateList();
}

private void OnScrollViewInit(GameObject go, int number)
{
// The scroll view calls this as a plain void callback, so the async setup runs fire-and-forget.
InnerInit().Coroutine();
async ETTask InnerInit()
{
if (!this.exchangeShopItemDict.TryGetValue(go, out UINewYearBossExchangeShopItem uiUINewYearBossExchangeShopItem))
{
uiUINewYearBossExchangeShopItem = new UINewYearBossExchangeShopItem();
await uiUINewYearBossExchangeShopItem.Awake(go);
this.exchangeShopItemDict.Add(go, uiUINewYearBossExchangeShopItem);
}
// The number is one-based here: number 1 reads storeItemIdList[0].
await uiUINewYearBossExchangeShopItem.RefreshView(WorldBossCfgHelper.GetStoreConfigById(dataService.CurActivityId, this.storeItemIdList[number - 1]));
}
}

[EventBinding("Event_GamePropsNumChanged")]
private void OnPropsNumChanged(BaseEventArgs args)
{
// Only events carrying an int, bool, double payload whose first value is the store coin prop id
// refresh the coin text; every other prop is ignored.
if (!(args is EventArgsThree<int, bool, double> eventArgs)) return;
if (eventArgs.param1 != WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)) return;
this.RefreshCurrencyNumber();
}

[EventBinding("WorldBoss_Store_ReachedMaxBuyCount")]
private void OnReachedMaxBuyCount(BaseEventArgs args)
{
if (!(args is EventArgsOne<int> eventArgs)) return;
this.RefreshCircularScrollView();
}
}
