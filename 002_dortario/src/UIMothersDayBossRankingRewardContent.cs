/*
 * Shows the boss ranking reward list for the selected tab in a circular scroll view, with a
 * countdown line refreshed by a repeating timer. Each cell is wrapped in a
 * UIMothersDayBossRankingRewardContentItem cached per GameObject and bound to the reward config at
 * its scroll index together with currentTabId. RefreshView switches the tab, rebinds the visible
 * cells and updates the countdown at once. OnDestroy removes the timer and destroys the cached
 * cells.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;

public class UIMothersDayBossRankingRewardContent : UIElement
{
    [UIViewBinding]
    private uiUIMothersDayBossRankingRewardContent ui;

    /// <summary>
    /// Tab used by cell binding and by the countdown: tab 1 counts down to the end of the server
    /// day, and any other tab counts down to RoundEndTime.
    /// </summary>
    private int currentTabId = 1;

    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    private const string TimeKeyMothersDayBossRankingRewardCountDown = "TimeKeyMothersDayBossRankingRewardCountDown";
    private readonly Dictionary<UnityEngine.GameObject, UIMothersDayBossRankingRewardContentItem> itemDict = new();
    private CircularScrollView.UICircularScrollView circularScrollView;

    protected override async ETTask OnAwake()
    {
        GameEntity.TimerCtrl.AddTimer(TimeKeyMothersDayBossRankingRewardCountDown, 1,
            -1, RefreshCountDown);
        circularScrollView = ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();
        await InitView();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyMothersDayBossRankingRewardCountDown);
        itemDict.Values.ForEach(e => e.Destroy());
        itemDict.Clear();
    }

    private async ETTask InitView()
    {
        circularScrollView.Init(OnScrollViewInit);
        // The list length is the reward config count for the current activity.
        circularScrollView.ShowList(WorldBossCfgHelper.GetWorldBossRewardCount(GameEntity.DataCtrl.WorldBoss.CurActivityId));
    }

    public async ETTask RefreshView(int tabId)
    {
        currentTabId = tabId;
        circularScrollView.UpdateList();
        RefreshCountDown();
    }

    private void RefreshCountDown()
    {
        ui.CdText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.Open);
        if (currentTabId == 1)
        {
            ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetServerRemainSecondsInToday()));
        }
        else
        {
            // Seconds left in the round. RoundEndTime 1000 and TimeStamp 1200 give -200, so the
            // fixed text ID Preference_10 is shown instead of a time.
            var remainSec = GameEntity.WorldBoss.RoundEndTime - GameEntity.DateTimeServer.TimeStamp;
            if (remainSec <= 0)
            {
                ui.CdText_MyText.SetTextID("Preference_10");
            }
            else
            {
                ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(remainSec));
            }
        }
    }

    
    private void OnScrollViewInit(UnityEngine.GameObject go, int number)
    {
        InitGridItem(go, number).Coroutine();
        return;

        async ETTask InitGridItem(UnityEngine.GameObject go, int number)
        {
            if (!itemDict.TryGetValue(go, out var activityItem))
            {
                activityItem = new UIMothersDayBossRankingRewardContentItem();
                await activityItem.Awake(go);

                itemDict.Add(go, activityItem);
            }

            // Unlike in the shop window, number is passed to the config lookup as it is.
            await activityItem.InitView(
                WorldBossCfgHelper.GetWorldBossRewardCfg(dataService.CurActivityId, number), currentTabId);
        }
    }
}
