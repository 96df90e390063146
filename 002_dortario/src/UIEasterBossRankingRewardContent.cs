/*
 * Shows the world boss activity's ranking reward list for one of two tabs, with a countdown above
 * it. A repeating timer and RefreshView both call RefreshCountDown. RefreshView also stores the
 * tab and redraws the cells, whose views are cached per GameObject and read currentTabId when they
 * are filled. The countdown is shown only while the activity state is Open.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Sirenix.Utilities;
using ET;

public class UIEasterBossRankingRewardContent : UIElement
{
    [UIViewBinding]
    private uiUIEasterBossRankingRewardContent ui;
    
    private const string TimeKeyEasterBossRankingRewardCountDown = "TimeKeyEasterBossRankingRewardCountDown";
    
    private readonly Dictionary<UnityEngine.GameObject, UIEasterBossRankingRewardContentItem> itemDict = new();
    
    private CircularScrollView.UICircularScrollView circularScrollView;

    private WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    /// <summary>
    /// Starts on the Round tab, so cells drawn before any RefreshView call show that tab's rewards.
    /// </summary>
    private int currentTabId = (int)WorldBossActivityTabTpye.Round;
    
    protected override async ETTask OnAwake()
    {
        GameEntity.TimerCtrl.AddTimer(TimeKeyEasterBossRankingRewardCountDown, 1.0f, -1, new TimerCallBack(RefreshCountDown));
        circularScrollView = ui.ScrollView.GetComponent<CircularScrollView.UICircularScrollView>();
        await InitView();
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimeKeyEasterBossRankingRewardCountDown);
        itemDict.Values.ForEach(e => e.Destroy());
        itemDict.Clear();
    }
    
    private async ETTask InitView()
    {
        circularScrollView.Init(OnScrollViewInit);
        // The cell count comes from the reward config count for the current activity.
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
        if (currentTabId == (int)WorldBossActivityTabTpye.Round)
        {
            // 第一个Tab是每日结算
            ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString(GameEntity.DateTimeServer.GetServerRemainSecondsInToday()));
        }
        else
        {
            // 第二个Tab是发放赛季结束时的奖励
            var diffSeconds = GameEntity.WorldBoss.RoundEndTime - GameEntity.DateTimeServer.TimeStamp;
            // A round end at or before the server time shows a fixed text instead of a count; for
            // example, RoundEndTime 1000 and TimeStamp 940 give 60 seconds.
            if (diffSeconds <= 0)
            {
                ui.CdText_MyText.SetTextID("Preference_10");
                return;
            }
            
            ui.CdText_MyText.SetTextID("ActRanking_5", TimeFormatUtils.ToString((double)diffSeconds));
        }
    }
    
    private void OnScrollViewInit(UnityEngine.GameObject go, int number)
    {
        async ETTask InitItem()
        {
            if (!itemDict.TryGetValue(go, out var item))
            {
                item = new UIEasterBossRankingRewardContentItem();
                await item.Awake(go);
                itemDict.Add(go, item);
            }

            // number is passed unchanged to GetWorldBossRewardCfg, so the cell number is used
            // directly as the reward lookup key.
            await item.InitView(WorldBossCfgHelper.GetWorldBossRewardCfg(dataService.CurActivityId, number), currentTabId);
        }

        InitItem().Coroutine();
    }
}
