/*
 * Runs the client side of the activity terrain season: it reads the server's activity timing,
 * keeps a local state (WaitOpen, Open, CountDown) that a timer advances, and switches the saved
 * season and terrain IDs when the server season changes. On each activity-info refresh it resolves
 * the server terrain ID, initializes state and pending rewards once, then applies any season
 * switch. A season switch clears the activity save data, but only after old-season rewards have
 * been claimed. It also tracks milestone score and phases, builds season-end reward lists from
 * milestone configs, and raises events for entry UI, new devices and renovation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public partial class ActivityTerrainCtrl : BaseCtrl
{
    /// <summary>
    /// Timer key; reusing it lets UpdateStateChangeTimer remove the previous countdown before
    /// adding a new one, so only one state timer runs.
    /// </summary>
    private const string TK_ActivityTerrainStateChange = "ActivityTerrainStateChangeTimer";

    /// <summary>
    /// Set once the first refresh with non-null activity info has run both the state/reward
    /// initialization and the rank timer setup, so later refreshes skip them.
    /// </summary>
    private bool m_isInit;

    public ActivityCommonTimeInfo ActivityInfo
    {
        get
        {
            return GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.ActivityTerrain);
        }
    }

    /// <summary>
    /// 服务器赛季Id
    /// </summary>
    public int ServerSeasonId
    {
        // Never below 1: with no activity info, or a SeasonId of 0 or less, this reports season 1.
        get { return ActivityInfo != null ? Mathf.Max(1, ActivityInfo.SeasonId) : 1; }
    }

    /// <summary>
    /// 服务器运营沙盘Id
    /// </summary>
    public int ServerTerrainId { get; private set; } = -1;

    /// <summary>
    /// 赛季开始时间
    /// </summary>
    public long SeasonStartTime
    {
        get
        {
            return ActivityInfo != null ? ActivityInfo.StartTime : 0;
        }
    }

    /// <summary>
    /// 赛季结束时间
    /// </summary>
    public long SeasonEndTime
    {
        get
        {
            return ActivityInfo != null ? ActivityInfo.KeepAt : 0;
        }
    }


    /// <summary>
    /// 赛季入口图标消失时间
    /// </summary>
    public long ShowEndAt
    {
        get
        {
            return ActivityInfo != null ? ActivityInfo.ShowAt : 0;
        }
    }

    /// <summary>
    /// 运营沙盘活动状态：等待开启、进行中、倒计时
    /// </summary>
    public ActivityTerrainState State
    {
        get => _state;
        // The StateChange event fires only when the value actually changes, so setting the same
        // state twice raises one event.
        private set
        {
            if (value != _state)
            {
                _state = value;
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.ActivityTerrain_StateChange);
            }
        }
    }

    private ActivityTerrainState _state;
    /// <summary>
    /// 运营沙盘黑洞
    /// </summary>
    public IActMilestone ActMilestoneSceneObject { get; set; } = null;


    // 运营沙盘广告计数
    public int ActivityTerrainADCount { get; private set; } = 0;

    /// <summary>
    /// 服务器后续赛季的开始，持续等时间
    /// </summary>
    private List<ActivityCommonTimeInfo> m_subsequentActivityTimeInfoList = new List<ActivityCommonTimeInfo>();
    /// <summary>
    /// Filled in parallel with m_subsequentActivityIds: entry i of both lists describes the same
    /// season.
    /// </summary>
    public IReadOnlyList<ActivityCommonTimeInfo> SubsequentActivityTimeInfoList => m_subsequentActivityTimeInfoList;

    private List<int> m_subsequentActivityIds = new List<int>();
    public IReadOnlyList<int> SubsequentActivityIds => m_subsequentActivityIds;

    /// <summary>
    /// 运营沙盘赛季结束刷新数据回调
    /// </summary>
    public Action OnAfterUpdateServerTerrainId;

    /// <summary>
    /// 由于运营沙盘的赛季结束后，会有一个ID刷新的延迟
    /// 所以如果玩家已经领取了运营沙盘的里程碑，会有一段时间拿着之前的ID领取不了运营沙盘的随机产物兑换活动的奖励
    /// 做一个检验
    /// </summary>
    public bool IsInMilestoneUpgradePhaseAnim;

    #region 初始化和领取里程碑奖励
    public override void InitCtrl()
    {
        // In a T3 region the controller does not load activity info or register the refresh
        // callback, so the state stays at its default.
        if (GameEntity.T3Region.IsT3)
            return;

        // Runs once now for data already loaded, then again each time the activity info for this
        // ID is fetched.
        OnAfterGetActivityInfo();
        GameEntity.Activity.RegisterCallbackAfterGetActivityInfo(ActivityIdEnum.ActivityTerrain, OnAfterGetActivityInfo);
    }


    private void OnAfterGetActivityInfo()
    {
        GetActivityInfo();
        GetSubsequentActivityTimeInfo().Coroutine();
    }


    /// <summary>
    /// Replaces both subsequent-season lists with the server response, adding one entry to each
    /// list per response item. On failure the old lists are kept and the error is logged.
    /// </summary>
    public async ETTask GetSubsequentActivityTimeInfo()
    {
        var (isOk, response, error) = await GameEntity.WebRequest.RequestSubsequentActivityTimeInfo((int)ActivityIdEnum.ActivityTerrain, 0);
        if (isOk)
        {
            m_subsequentActivityTimeInfoList.Clear();
            m_subsequentActivityIds.Clear();
            for (int i = 0; i < response.List.Count; i++)
            {
                m_subsequentActivityTimeInfoList.Add(response.List[i]);
                // The bool result is not checked; the ID added is whatever GetTerrainId writes to
                // the out variable.
                response.List[i].GetTerrainId(out int terrainId);
                m_subsequentActivityIds.Add(terrainId);
            }

            // 覆盖当前赛季的ID，因为后台配置问题，此处的数据有可能会有延迟
            SetCurrentActivityId();
        }
        else
        {
            Debug.LogError($"获取后续赛季的时间信息失败：{error}");
        }
    }


    /// <summary>
    /// Overwrites the first subsequent-season terrain ID with the locally saved current terrain ID;
    /// does nothing while the list is empty.
    /// </summary>
    private void SetCurrentActivityId()
    {
        if (m_subsequentActivityIds.Count <= 0)
            return;

        m_subsequentActivityIds[0] = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
    }


    /// <summary>
    /// 每次进入游戏刷新或者活动结束后刷新的时候调用
    /// 1.初始化时加载运营沙盘活动状态
    /// 2.刷新活动ID状态
    /// 3.赛季是否结束
    /// </summary>
    private void GetActivityInfo()
    {
        // Must run first: UpdateCurSeasonIdAndTerrainId copies ServerTerrainId into the save data,
        // so it needs the freshly parsed value.
        updateServerTerrainId();
        if (!m_isInit && ActivityInfo != null)
        {
            // Sets the initial state and HaveSeasonReward before the ID update below, because that
            // update is skipped while old-season rewards are unclaimed.
            initActivityTerrain();
        }

        UpdateCurSeasonIdAndTerrainId();
        if (!m_isInit && ActivityInfo != null)
        {
            initActivityTerrainRank();
            m_isInit = true;
        }
    }


    /// <summary>
    /// 初始化活动
    /// </summary>
    private void initActivityTerrain()
    {
       initActivityTerrainState();
       CheckHaveSeasonReward();
    }


    /// <summary>
    /// Rewards count as pending only when the saved season differs from the server season and the
    /// saved milestone score reaches at least one milestone of the saved terrain. For example,
    /// saved season 2, server season 3, score over the first target: HaveSeasonReward becomes true.
    /// </summary>
    public void CheckHaveSeasonReward()
    {
        // 客户端赛季ID小于服务器赛季ID，并且客户端赛季有奖励，则还有旧赛季奖励未领取
        bool haveReward = false;
        var curSeasonId = GameEntity.DataCtrl.ActivityTerrain.CurSeasonId;
        if (curSeasonId != GameEntity.ActivityTerrain.ServerSeasonId)
        {
            var rewards = GameEntity.ActivityTerrain.GetSeasonEndRewards();
            haveReward = rewards.Length > 0;
        }
        GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward = haveReward;
    }


    /// <summary>
    /// 刷新活动ID状态
    /// </summary>
    public void UpdateCurSeasonIdAndTerrainId()
    {
        if (ActivityInfo == null)
            return;
        
        var data = GameEntity.DataCtrl.ActivityTerrain;
        var ctrl = GameEntity.ActivityTerrain;

        // 如果还有旧赛季奖励未领取，则不刷新ID状态
        if (data.HaveSeasonReward)
            return;

        // 当赛季ID不一致时，代表赛季已经切换
        if (data.CurSeasonId != ctrl.ServerSeasonId)
        {
            data.CurSeasonId = ctrl.ServerSeasonId;
            data.CurTerrainId = ctrl.ServerTerrainId;
            
            // The IDs are written before the clear and before the callback, so listeners already
            // see the new season and terrain.
            ClearActivityTerrainData();
            OnAfterUpdateServerTerrainId?.Invoke();
            
            SetCurrentActivityId();
        }
    }


    /// <summary>
    /// Moves the state through the cycle WaitOpen to Open at StartTime, Open to CountDown at
    /// KeepAt, and CountDown to WaitOpen at CdEndAt. Each tick it compares server time with the
    /// target; until then it raises the CountDown event for UI timers.
    /// </summary>
    public void UpdateStateChangeTimer()
    {
        if (State == ActivityTerrainState.None)
            return;

        var targetTime = 0L;
        ActivityTerrainState nextState = ActivityTerrainState.None;
        switch (State)
        {
            case ActivityTerrainState.WaitOpen:
                targetTime = ActivityInfo.StartTime;
                nextState = ActivityTerrainState.Open;
                break;
            case ActivityTerrainState.Open:
                targetTime = ActivityInfo.KeepAt;
                nextState = ActivityTerrainState.CountDown;
                break;
            case ActivityTerrainState.CountDown:
                targetTime = ActivityInfo.CdEndAt;
                nextState = ActivityTerrainState.WaitOpen;
                break;
            default:
                Debug.LogError($"运营沙盘不存在状态：{State}");
                break;
        }

        // Removing the old timer first keeps a repeated call from leaving two timers that race to
        // change the state.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityTerrainStateChange, false);
        GameEntity.TimerCtrl.AddTimer(TK_ActivityTerrainStateChange, 1f, -1, () =>
        {
            // Strictly greater: with KeepAt 1000 in the Open state, a tick at 1000 still counts
            // down and the change happens at the first tick at 1001 or later.
            if (GameEntity.DateTimeServer.TimeStamp > targetTime)
            {
                // The timer removes itself before the state changes, so nothing keeps ticking
                // after the switch. This method adds no follow-up timer for the next state.
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_ActivityTerrainStateChange, false);
                State = nextState;
            }
            else
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.ActivityTerrain_CountDown);
            }
        }, destroyOnSceneChange: false);
    }


    /// <summary>
    /// Grants every merged season-end reward, tracks the claim, then clears the flag and data so
    /// the pending season switch can proceed.
    /// </summary>
    public void GetSeasonReward()
    {
        var items = GetSeasonEndRewards();
        foreach (BaseRewardItem item in items)
        {
            item.RewardGet();
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.activitymilestone, item);
        }
        
        // 发放奖励后，重置数据
        
        var terrainID = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        var seasonID = GameEntity.DataCtrl.ActivityTerrain.CurSeasonId;
        var phase = GameEntity.ActivityTerrain.GetCurPhase();
        var rewardPropIdNumDict = new Dictionary<int, double>();
        foreach (var item in items)
        {
            // Add throws on a repeated key; GetSeasonEndRewards builds its items from a dictionary
            // keyed by PropId, one item per key.
            rewardPropIdNumDict.Add(item.PropId, item.Count);
        }
        
        GameEntity.EventTrackCtrl.Event(EventTrackType.stagereward_claim, 
            "stage", phase.ToString(), 
            "reward_list", GameEntity.EventTrackCtrl.ToStringFormatted(rewardPropIdNumDict),
            "actTerrain_id", terrainID.ToString(),
            "season_id", seasonID.ToString());
        
        // Cleared before UpdateCurSeasonIdAndTerrainId, which returns early while this flag is
        // true.
        GameEntity.DataCtrl.ActivityTerrain.HaveSeasonReward = false;
        ClearActivityTerrainData();
        UpdateCurSeasonIdAndTerrainId();
    }
    #endregion
    
    /// <summary>
    /// Checks the latest threshold first. With ShowAt 50, StartTime 100 and KeepAt 200, time 150
    /// gives Open, 220 gives CountDown, 70 gives WaitOpen and 30 gives None.
    /// </summary>
    private void initActivityTerrainState()
    {
        if (ActivityInfo == null)
        {
            State = ActivityTerrainState.None;
        }
        else
        {
            var timeStamp = GameEntity.DateTimeServer.TimeStamp;
            if (timeStamp >= ActivityInfo.KeepAt)
            {
                State = ActivityTerrainState.CountDown;
            }
            else if (timeStamp >= ActivityInfo.StartTime)
            {
                State = ActivityTerrainState.Open;

            }
            else if (timeStamp >= ActivityInfo.ShowAt)
            {
                State = ActivityTerrainState.WaitOpen;
            }
            else
            {
                State = ActivityTerrainState.None;
            }
        }

        UpdateStateChangeTimer();
    }


    private void updateServerTerrainId()
    {
        // Reset first so a missing ExtData or a failed parse leaves -1 instead of the previous
        // season's ID.
        ServerTerrainId = -1;

        if (ActivityInfo == null || string.IsNullOrWhiteSpace(ActivityInfo.ExtData))
        {
            Debug.LogWarning("获取服务器运营沙盘id失败！活动附加参数为空，请检查后台配置");
            return;
        }


        if (ActivityInfo.GetTerrainId(out int terrainId))
        {
            ServerTerrainId = terrainId;
        }
    }


    /// <summary>
    /// Sets the server terrain ID to the int carried by an EventArgsOne&lt;int&gt;; other argument
    /// types are ignored.
    /// </summary>
    private void OnGMJumpIn(BaseEventArgs obj)
    {
        if (obj is EventArgsOne<int> eventArgs)
        {
            ServerTerrainId = eventArgs.param1;
        }
    }

    /// <summary>
    /// 增加运营沙盘里程碑积分
    /// </summary>
    /// <param name="addScore"></param>
    public void AddMilestoneScore(double addScore)
    {
        // Phases are compared before and after adding the score. A jump over several phases raises
        // one upgrade event; for example, phase 2 to 4 tracks Event_Phase_Up(2, 4).
        var cur = GetCurPhase();
        GameEntity.DataCtrl.ActivityTerrain.MilestoneScore += addScore;
        var next = GetCurPhase();

        if (cur < next)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.ActivityTerrain_MilestoneUpgradePhase);
            GameEntity.EventTrackCtrl.Event_Phase_Up(cur, next);
        }

        ActMilestoneSceneObject?.SetProgress(ActTerrMilestoneCfgHelper.GetCurrentPhaseProgress());
    }


    public bool IsFinishPhaseTarget(int phase)
    {
        Data_ActMilestone data = ActTerrMilestoneCfgHelper.GetActMilestoneCfgByPhase(phase);
        // Reached when the saved score is at or above the phase target, so a score equal to the
        // target counts.
        return GameEntity.DataCtrl.ActivityTerrain.MilestoneScore >= data.Target;
    }


    public int GetCurPhase()
    {
        // Returns the phase of the first milestone, in list order, whose target is still above the
        // score. With targets 100, 300 and 600 for phases 1 to 3, score 150 gives 2. A score that
        // meets every target gives the max phase.
        var data = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList(-1)
            .FirstOrDefault(cfg => GameEntity.DataCtrl.ActivityTerrain.MilestoneScore < cfg.Target);
        
        return data?.Phase ?? ActTerrMilestoneCfgHelper.GetMaxPhase();
    }


    /// <summary>
    /// Sums PropCount per PropId over every milestone the saved score has reached. Two reached
    /// milestones of prop 5 with counts 10 and 20 give one item of 30. Blueprint rewards sort
    /// first; the sort is stable, so other items keep their relative order.
    /// </summary>
    public BaseRewardItem[] GetSeasonEndRewards()
    {
        Dictionary<int, double> rewards = new Dictionary<int, double>();
        var terrainCfgId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        // With no saved terrain (0 or less) there are no rewards, and CheckHaveSeasonReward then
        // reports none pending.
        if (terrainCfgId <= 0)
            return new BaseRewardItem[0];
        
        var terrainCfg = ActivityTerrainCfgHelper.GetActivityTerrainCfg(terrainCfgId);
        if (terrainCfg != null)
        {
            var cfgs = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList(terrainCfg.ActMilestoneID);
            var score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
            foreach (var cfg in cfgs)
            {
                if (score >= cfg.Target)
                {
                    if (rewards.ContainsKey(cfg.PropId))
                    {
                        rewards[cfg.PropId] += cfg.PropCount;
                    }
                    else
                    {
                        rewards[cfg.PropId] = cfg.PropCount;
                    }
                }
            }
        }
        return rewards.Select(item => BaseRewardItem.CreateByRewardId(item.Key, item.Value))
            .OrderBy(item => item.RewardType == RewardTypeEnum.Blueprint ? -1 : 0)
            .ToArray();
    }
    
    /// <summary>
    /// Same reached-milestone rule as GetSeasonEndRewards, but one item per milestone with no
    /// merging or sorting.
    /// </summary>
    public BaseRewardItem[] GetSeasonEndRewardsNotMerge()
    {
        var rewards = new List<BaseRewardItem>();
        var terrainCfg = ActivityTerrainCfgHelper.GetActivityTerrainCfg(
            GameEntity.DataCtrl.ActivityTerrain.CurTerrainId
        );

        if (terrainCfg != null)
        {
            var cfgs = ActTerrMilestoneCfgHelper.GetActMilestoneCfgList(terrainCfg.ActMilestoneID);
            var score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;

            foreach (var cfg in cfgs)
            {
                if (score >= cfg.Target)
                {
                    var item = BaseRewardItem.CreateByRewardId(cfg.PropId, cfg.PropCount);
                    rewards.Add(item);
                }
            }
        }

        return rewards.ToArray();
    }


    /// <summary>
    /// 离线后加上里程碑积分
    /// 目前离线时计算公式为：离线时间 * 离线时每分钟的收益
    /// </summary>
    public void AddMilestoneScoreWhenBackFromOffline()
    {
        var terrainData = GameEntity.DataCtrl.TerrainData;
        if (!terrainData.IsInActivityScene)
            return;

        // The added score is the offline minutes multiplied by the value returned by
        // GetAutoProfitPerMinuteSum; it is skipped outside the activity scene.
        var minutes = GameEntity.OfflineIncome.GetOfflineTimeMinutes();
        var profitPerSecond = GameEntity.Device.GetAutoProfitPerMinuteSum();

        var addScore = minutes * profitPerSecond;
        if (terrainData.CurrentScene != 104)
            AddMilestoneScore(addScore); // 黑洞场景中不计入里程碑积分
    }


    /// <summary>
    /// Resets every save section tied to the current activity scene: terrain, tasks, store,
    /// bundles, savings pot, slot machine, guide group, ad cooldown and pass data. Does nothing
    /// when no activity scene is set (ID 0 or less).
    /// </summary>
    public void ClearActivityTerrainData()
    {
        int activitySceneID = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;

        if (activitySceneID <= 0)
            return;

        GameEntity.DataCtrl.TerrainData.ClearTerrainData(activitySceneID);
        GameEntity.DataCtrl.MainTask.ClearTerrainData(activitySceneID);
        GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum.ActTerrainTask);
        GameEntity.DataCtrl.ActivityTerrain.ClearData();
        GameEntity.DataCtrl.Manager.ClearData();
        GameEntity.DataCtrl.StoreData.ClearActivityTerrainData(activitySceneID);
        GameEntity.DataCtrl.ActBundle.ClearData();
        GameEntity.DataCtrl.SystemStatus.ResetActTerrainSystem();
        GameEntity.DataCtrl.SavingPot.ResetActSavingPotData();
        GameEntity.DataCtrl.SlotMachine.ClearData();
        GameEntity.DataCtrl.Guide.RemoveGuideGroupData(19);
        GameEntity.DataCtrl.AdData.ResetActGoblinCD();
        GameEntity.ActivityPassAct.ClearData();
    }


    /// <summary>
    /// 获取经历的分钟数
    /// </summary>
    /// <returns></returns>
    public int GetStartMinutes()
    {
        if (SeasonStartTime <= 0)
            return 0;

        // Integer division truncates toward zero: 150 elapsed gives 2, and times before the start
        // give 0 or a negative count.
        return (int)((GameEntity.DateTimeServer.TimeStamp - SeasonStartTime) / 60);
    }

    #region 新设备入口

    public void AddHaveNewDevice(int deviceId)
    {
        GameEntity.DataCtrl.ActivityTerrain.AddHaveNewDevice(deviceId);
        // The changed device ID travels with the event, so listeners can refresh just that device.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.ActivityTerrain_DeviceHaveNew_Change, deviceId));
    }


    public void RemoveHaveNewDevice(int deviceId)
    {
        GameEntity.DataCtrl.ActivityTerrain.RemoveHaveNewDevice(deviceId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.ActivityTerrain_DeviceHaveNew_Change, deviceId));
    }

    public bool HasEnterCurActivityTerrain => GameEntity.DataCtrl.TerrainData.IsTerrainUnlock(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);

    /// <summary>
    /// 是否有未点击的状态
    /// </summary>
    public bool IsShowActTerrainIntroductionGuide { get; private set; }

    /// <summary>
    /// UIActivityTerrainEntry状态
    /// </summary>
    public bool IsOpenedUIActivityTerrainEntryWindow { get; private set; }

    /// <summary>
    /// The entrance-update event fires only on an actual change;
    /// SetIsOpenedUIActivityTerrainEntryWindow follows the same rule.
    /// </summary>
    public void SetIsShowActTerrainIntroductionGuide(bool isShow)
    {
        if (IsShowActTerrainIntroductionGuide != isShow)
        {
            IsShowActTerrainIntroductionGuide = isShow;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.ActivityTerrain_EntranceUIShouldUpdate);
        }
    }

    public void SetIsOpenedUIActivityTerrainEntryWindow(bool isClick)
    {
        if (IsOpenedUIActivityTerrainEntryWindow != isClick)
        {
            IsOpenedUIActivityTerrainEntryWindow = isClick;
            GameEntity.EventCtrl.TriggerEvent(GameEventDefines.ActivityTerrain_EntranceUIShouldUpdate);
        }
    }
    
    #endregion

    
    public void AddActivityTerrainADCount()
    {
        ActivityTerrainADCount++;
    }
    
    
    /// <summary>
    /// 运营沙盘重新解锁时，需要检查是否有设备需要绑定上运营沙盘重新解锁的UpgradeID
    /// </summary>
    public void CheckTerrainUpgrade()
    {
        // 因为新运营沙盘Id刷新是在外部刷新的，所以需要先获取，防止直接使用出现Id错误问题
        int terrainID = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        // Each unlocked device whose config binds a terrain upgrade (ID above 0) adds that upgrade
        // to the terrain read above.
        int[] unlockedDevices = GameEntity.DataCtrl.TerrainData.GetUnlockedDevices(terrainID);
        foreach (int deviceID in unlockedDevices)
        {
            var bindingUpgradeId = DeviceCfgHelper.GetDeviceCfg(deviceID).BindingTerrainUpgradeId;
            if (bindingUpgradeId > 0)
            {
                GameEntity.DataCtrl.TerrainData.AddUpgradeId(terrainID, bindingUpgradeId);
            }
        }
    }


    #region 改造

    public void RenovateDevice(int deviceID)
    {
        // At max renovation level the call does nothing and raises no event; otherwise the level
        // rises by exactly one.
        if (DeviceRenovateCfgHelper.IsDeviceRenovateLvMax(deviceID))
            return;
        
        GameEntity.DataCtrl.ActivityTerrain.AddDeviceRenovateLv(deviceID, 1);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.DeviceRenovate_LvChange, deviceID));
    }

    #endregion
}
