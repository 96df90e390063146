/*
 * Shows the world boss ranking rewards as a circular scroll view with one row per configured
 * reward, plus a countdown that a keyed timer refreshes. The tab set through RefreshView picks
 * both the countdown source and whether rows show daily or season rewards. Row elements are cached
 * per GameObject and destroyed along with the panel.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

public class UINewYearBossRankingRewardContent : UIElement
{
[UIViewBinding] private uiUINewYearBossRankingRewardContent ui;
private const string TimeKeyNewYearBossRankingRewardCountDown = "TimeKeyNewYearBossRankingRewardCountDown";
private CircularScrollView.UICircularScrollView circularScrollView;
private readonly Dictionary<GameObject, UINewYearBossRankingRewardContentItem> itemDict = new Dictionary<GameObject, UINewYearBossRankingRewardContentItem>();
/// <summary>
/// Tab 1 is the default and means daily rewards with a countdown to the end of the server day; any
/// other value means season rewards and the round end.
/// </summary>
private int currentTabId = 1;
private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

protected override async ETTask OnAwake()
{
GameEntity.TimerCtrl.AddTimer(TimeKeyNewYearBossRankingRewardCountDown, 1f, -1, this.RefreshCountDown);
this.circularScrollView = this.ui.ScrollView_ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
await this.InitView();
}

protected override void OnDestroy()
{
GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyNewYearBossRankingRewardCountDown);
this.itemDict.Values.ForEach(e => e.Destroy());
this.itemDict.Clear();
}

private async ETTask InitView()
{
this.circularScrollView.Init(this.OnScrollViewInit);
this.circularScrollView.ShowList(WorldBossCfgHelper.GetWorldBossRewardCount(GameEntity.DataCtrl.WorldBoss.CurActivityId));
}

public async ETTask RefreshView(int tabId)
{
// The tab is stored before UpdateList so the rows it redraws receive the new tab.
this.currentTabId = tabId;
this.circularScrollView.UpdateList();
this.RefreshCountDown();
}

private void RefreshCountDown()
{
      this.ui.CdText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.Open);
if (this.currentTabId == 1)
{
this.ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetServerRemainSecondsInToday(), lang: Language.Default));
}
else
{
// For example, RoundEndTime 1000 and TimeStamp 940 give 60 to format; at 0 or below, the fixed
// Preference_10 text replaces the countdown.
long remainingTimeStamp = GameEntity.WorldBoss.RoundEndTime - GameEntity.DateTimeServer.TimeStamp;
if (remainingTimeStamp <= 0)
{
this.ui.CdText_MyText.SetTextID("Preference_10");
return;
}
this.ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(remainingTimeStamp, lang: Language.Default));
}
}

private void OnScrollViewInit(GameObject go, int number)
{
InnerInit().Coroutine();
async ETTask InnerInit()
{
if (!this.itemDict.TryGetValue(go, out UINewYearBossRankingRewardContentItem uiUINewYearBossRankingRewardContentItem))
{
uiUINewYearBossRankingRewardContentItem = new UINewYearBossRankingRewardContentItem();
await uiUINewYearBossRankingRewardContentItem.Awake(go);
this.itemDict.Add(go, uiUINewYearBossRankingRewardContentItem);
}
// Unlike the shop window, this passes number straight to the config lookup without subtracting
// one.
await uiUINewYearBossRankingRewardContentItem.InitView(WorldBossCfgHelper.GetWorldBossRewardCfg(this.dataService.CurActivityId, number), this.currentTabId);
}
}
}
