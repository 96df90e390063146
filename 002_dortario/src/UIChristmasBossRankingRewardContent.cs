/*
 * Element that lists the current world-boss activity's ranking rewards in a circular scroll view,
 * with a countdown refreshed every second. The caller switches tabs through RefreshView, which
 * stores the tab id and refills the visible slots. Every slot refill and countdown tick reads that
 * stored tab. Slot controllers are cached per GameObject and destroyed in OnDestroy along with the
 * timer.
 */
using System.Collections.Generic;
using UnityEngine;
using Dortario.Framework;
using ET;
using Sirenix.Utilities;

public class UIChristmasBossRankingRewardContent : UIElement
{
    #region 模板方法
    
    [UIViewBinding] private uiUIChristmasBossRankingRewardContent ui;
    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    private CircularScrollView.UICircularScrollView circularScrollView;
    private readonly Dictionary<GameObject, UIChristmasBossRankingRewardContentItem> itemDict = new Dictionary<GameObject, UIChristmasBossRankingRewardContentItem>();
    /// <summary>
    /// Starts at 1, so the slots filled in OnAwake, before any RefreshView call, use tab 1.
    /// </summary>
    private int currentTabId = 1;
    private const string TimeKeyChristmasBossRankingRewardCountDown = "TimeKeyChristmasBossRankingRewardCountDown";
    
    protected override async ETTask OnAwake()
    {
        GameEntity.TimerCtrl.AddTimer(TimeKeyChristmasBossRankingRewardCountDown, 1f, -1, RefreshCountDown);
        circularScrollView = ui.ScrollView_ScrollRect.GetComponent<CircularScrollView.UICircularScrollView>();
        await InitView();
    }
    
    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyChristmasBossRankingRewardCountDown);
        itemDict.Values.ForEach(e => e.Destroy());
        itemDict.Clear();
    }
    #endregion

    private async ETTask InitView()
    {
        circularScrollView.Init(OnScrollViewInit);
        // The row count is set once here. RefreshView only refills existing rows.
        var count = WorldBossCfgHelper.GetWorldBossRewardCount(GameEntity.DataCtrl.WorldBoss.CurActivityId);
        circularScrollView.ShowList(count);
    }

    public async ETTask RefreshView(int tabId)
    {
        currentTabId = tabId;
        circularScrollView.UpdateList();
        RefreshCountDown();
    }
    
    private void RefreshCountDown()
    {
        // Shown only while the activity is Open. Tab 1 counts down to the end of the server day,
        // and other tabs count down to RoundEndTime.
        ui.CdText_MyText.SetActive(GameEntity.WorldBoss.State == WorldBossActivityState.Open);
        if (currentTabId == 1)
        {
            ui.CdText_MyText.SetTextID("ActRanking_5", 
                TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetServerRemainSecondsInToday()));
        }
        else
        {
            // For example, RoundEndTime 1000 and TimeStamp 940 give 60 to format. A value of zero
            // or less shows the "Preference_10" text instead.
            var timeSpan = GameEntity.WorldBoss.RoundEndTime - GameEntity.DateTimeServer.TimeStamp;
            if (timeSpan <= 0)
            {
                ui.CdText_MyText.SetTextID("Preference_10");
            }
            else
            {
                ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(timeSpan));
            }
        }
    }

    private void OnScrollViewInit(GameObject go, int number)
    {
        RefreshItem().Coroutine();

        async ETTask RefreshItem()
        {
            if (!itemDict.TryGetValue(go, out var item))
            {
                item = new UIChristmasBossRankingRewardContentItem();
                await item.Awake(go);
                itemDict.Add(go, item);
            }
            // number is passed unchanged as the reward config index, together with the current
            // tab.
            await item.InitView(
                WorldBossCfgHelper.GetWorldBossRewardCfg(dataService.CurActivityId, number), 
                currentTabId);
        }
    }
}
