/*
 * Tracks one sprint activity on the client. It derives a lifecycle state from the server activity
 * times and the locally stored season data, then runs a per-second timer that moves the state to
 * the next boundary. Each state change fires an event and starts a detached handler, which may
 * refresh activity info, rebuild tasks, clear local sprint data or request mail, and then arms the
 * next timer. Setup first resolves the server sprint id, then sets the state once and syncs the
 * stored season and sprint ids. For the rank activity it also starts a score upload every minute
 * and builds the task list for the current circle. The rank section merges the player's own entry
 * into the server board and loads equipment and pet data for the top three. The task section
 * tracks claims per task and per circle, advancing circles until the configured maximum.
 */
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Dortario.Game;

public class SprintAct
{
    /// <summary>
    /// Selects the activity info to look up and, cast to int, the slot used in every stored-data
    /// call.
    /// </summary>
    public ActivityIdEnum activityId;

    /// <summary>
    /// Re-queried on every access, so it reflects whatever the activity system holds now and can be
    /// null; the properties below guard that null case.
    /// </summary>
    private ActivityCommonTimeInfo actInfo => GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(activityId);

    /// <summary>
    /// Falls back to 1 without info and clamps lower values up to 1, so a SeasonId of 0 reads as 1
    /// when compared with the stored season.
    /// </summary>
    public int ServerSeasonId => actInfo == null ? 1 : Mathf.Max(1, actInfo.SeasonId);//服务器当前赛季ID

    /// <summary>
    /// Stays -1 while unresolved; UpdateServerSprintActId sets it before any config lookup that
    /// uses it.
    /// </summary>
    public int ServerSprintActId { get; private set; } = -1;//服务器当前地貌ID

    public long SeasonStartTime => actInfo == null ? 0 : actInfo.StartTime;

    /// <summary>
    /// The activity end time is read from KeepAt; both time properties return 0 without info.
    /// </summary>
    public long SeasonEndTime => actInfo == null ? 0 : actInfo.KeepAt;
    
    public SprintActState State
    {
        get => _state;

        private set
        {
            // Assigning the current value does nothing, so the handler and the change event run
            // only on a real change.
            if (value != _state)
            {
                _state = value;
                // The handler runs detached: its steps up to the first await run before the event
                // below; later steps run after the setter returns.
                OnActivityTerrainStateChange();
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_State_Change", (int)activityId));
            }
        }
    }

    private SprintActState _state;
    
    /// <summary>
    /// Makes InitSprintAct run once per setup cycle; TryResetSprintAct clears it so the state is
    /// derived again.
    /// </summary>
    private bool m_isInit;

    /// <summary>
    /// The key is fixed rather than per activity, so at most one upload timer exists across all
    /// instances.
    /// </summary>
    private const string TK_CommitScore = "SprintActCommitRankScoreTimer"; // 提交积分

    public SprintAct(ActivityIdEnum activityId)
    {
        this.activityId = activityId;

        // Setup runs before the reward check because IsCanGetReward reads CurTasks, which the rank
        // branch of setup fills.
        OnAfterGetActivityInfo();

        if (activityId == ActivityIdEnum.SprintAct_Rank)
        {
            // Only the rank activity records a pending reward at construction, then resets if
            // nothing is left to claim.
            TrySetRewardAndResetAct();
        }

    }

    //进入游戏时先设置奖励的领取情况在重置当前活动数据
    private void TrySetRewardAndResetAct()
    {
        //根据任务进度，设置是否有可领取的排行榜/活动奖励
        GameEntity.DataCtrl.SprintAct.SetHasReward((int)ActivityIdEnum.SprintAct_Rank, IsCanGetReward());

        //如果已领取就重置活动
        TryResetSprintAct();
    }

    //获取到活动信息以后，初始化相关配置/数据
    private void OnAfterGetActivityInfo()
    {
        //每次获取活动数据以后更新服务器冲刺活动Id
        UpdateServerSprintActId();

        // The state is derived here, before UpdateCurSeasonIdAndSprintId, so the season check
        // inside it compares against the stored season as it was before any reset. If the derived
        // state equals the current one, the setter does nothing and no timer is armed by this
        // call.
        if (!m_isInit)
        {
            InitSprintAct();
            m_isInit = true;
        }

        // 根据服务器数据检验当前活动赛季Id，与 冲刺地貌Id
        UpdateCurSeasonIdAndSprintId();

        // Runs after the season sync, so the task list is built from the circle number left after
        // any local reset.
        if (activityId == ActivityIdEnum.SprintAct_Rank)
        {
            InitSprintActRank();
            InitTask();
        }
    }

    //初始化冲刺活动数据
    private void InitSprintAct()
    {
        //初始化活动状态
        InitSprintActState();
    }

    // 初始化赛季状态
    private void InitSprintActState()
    {
        // Without activity info the state is None, which arms no timer.
        if (actInfo == null)
        {
            State = SprintActState.None;
            return;
        }

        bool hasReward = GameEntity.DataCtrl.SprintAct.HasReward((int)activityId);
        bool isChangeCurSeasonId = GameEntity.DataCtrl.SprintAct.GetSeasonId((int)activityId) != ServerSeasonId;

        // An unclaimed reward from a season the server has already left keeps WaitGetReward,
        // whatever the time, so local data survives until the reward is claimed.
        if (hasReward && isChangeCurSeasonId)
        {
            State = SprintActState.WaitGetReward;
            return;
        }

        // Boundaries are checked from latest to earliest and each is inclusive. With ShowAt 100,
        // StartTime 200 and KeepAt 300: 300 gives CountDown, 250 gives Open, 150 gives WaitOpen,
        // and 50 gives None.
        long curTimeStamp = GameEntity.DateTimeServer.TimeStamp;

        //1.活动已结束，进入下轮倒计时
        if (curTimeStamp >= actInfo.KeepAt)
        {
            State = SprintActState.CountDown;
            return;
        }

        //2.当前活动已经且活动还未结束
        if (curTimeStamp >= actInfo.StartTime)
        {
            State = SprintActState.Open;
            return;
        }

        //3.当前时间戳可展示，开启活动倒计时，但活动还没开启
        if (curTimeStamp >= actInfo.ShowAt)
        {
            State = SprintActState.WaitOpen;
            return;
        }

        State = SprintActState.None;
    }

    //每次获取活动信息以后都会更新本地的，服务器冲刺活动Id
    //若客户端赛季信息还未更新，但服务器已经更新，并领取过赛季奖励，需要取服务端上一个赛季冲刺活动Id
    private void UpdateServerSprintActId()
    {
        // When the season has moved on but a reward is still pending, the stored sprint id is
        // kept, so task and circle configs still match the finished season.
        bool isChangeCurSeasonId = GameEntity.DataCtrl.SprintAct.GetSeasonId((int)activityId) != ServerSeasonId;
        if (isChangeCurSeasonId && GameEntity.DataCtrl.SprintAct.HasReward((int)activityId))
        {
            ServerSprintActId = GameEntity.DataCtrl.SprintAct.GetSprintActId((int)activityId);
            return;
        }

        // Reset before parsing, so a missing field or a bad config leaves -1 rather than a
        // previous value.
        ServerSprintActId = -1;

        if (actInfo == null || string.IsNullOrWhiteSpace(actInfo.ExtData))
        {
            Debug.LogWarning("获取服务器冲刺活动Id失败！活动附加参数为空，请检查后台配置");
            return;
        }

        // 解析 ExtData 中进度配置
        try
        {
            // ExtData must be a JSON object whose values all convert to int; for example,
            // {"sprintActId": 3} yields 3. A value that can't convert makes ToObject throw, which
            // is caught below.
            Dictionary<string, int> customData = JObject.Parse(actInfo.ExtData).ToObject<Dictionary<string, int>>();
            if (customData.TryGetValue("sprintActId", out int tgrActorID))
            {
                ServerSprintActId = tgrActorID;
            }
            else
            {
                Debug.LogError("活动附加参数不包含“sprintActId”字段！请检查后台配置！");
            }
        }
        catch (Exception ex)
        {
            // A parse failure is only logged; ServerSprintActId stays -1.
            Debug.LogError($"解析 活动附加参数JSON 时出错: {ex.Message}");
        }
    }

    // 根据服务器数据检验当前活动赛季Id，与 冲刺地貌Id
    public void UpdateCurSeasonIdAndSprintId()
    {
        // 领取奖励期间不要改
        if (GameEntity.DataCtrl.SprintAct.HasReward((int)activityId))
        {
            // While a reward is pending, the stored season, the sprint id and the progress are
            // left untouched.
            return;
        }

        // 赛季Id与本地赛季Id不符就重置本地数据
        if (GameEntity.DataCtrl.SprintAct.GetSeasonId((int)activityId) != ServerSeasonId)
        {
            // The new ids are stored before the clear, so the reset data belongs to the new
            // season. The clear itself reads ServerSprintActId to find the prop to zero.
            GameEntity.DataCtrl.SprintAct.SetSeasonId((int)activityId, ServerSeasonId);
            GameEntity.DataCtrl.SprintAct.SetSprintActId((int)activityId, ServerSprintActId);
            ClearSprintActData();
            return;
        }

        // When the seasons match, the stored sprint id is not updated, even if the server's id
        // differs.
        return;
    }

    //清除冲刺活动数据
    public void ClearSprintActData()
    {
        // Wipes the stored per-activity data, including the claim records, the circle number and
        // the rank score that other methods read.
        GameEntity.DataCtrl.SprintAct.ResetData((int)activityId);

        //清除冲刺活动道具数量
        GameEntity.DataCtrl.FreeReward.ResetSprintPropLastTime();
        Data_SprintAct cfg = SprintActCfgHelper.GetSprintActCfg(ServerSprintActId);
        // If the config for the current sprint id is missing (for example, when the id is -1), no
        // prop count is reset.
        if (cfg != null && cfg.PropId > 0)
        {
            GameEntity.BackpackCtrl.SetProp(cfg.PropId, 0);
        }

        // Only the rank activity registers statistic tasks, so only it removes them.
        if (activityId == ActivityIdEnum.SprintAct_Rank)
        {
            //重置赛季活动任务数据
            GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum.SprintActTask);
        }
    }

    //冲刺活动状态改变
    private void OnActivityTerrainStateChange()
    {
        // The setter can't await, so the async handler is started fire-and-forget.
        OnActivityTerrainStateChangeHandler().Coroutine();
    }

    //活动状态发生改变处理函数
    private async ETTask OnActivityTerrainStateChangeHandler()
    {
        //状态由于等待开启，则切换为开始
        if (State == SprintActState.WaitOpen)
        {
            //活动状态发生改变，说明结算，请求一次服务器刷新活动信息
            await GameEntity.Activity.GetAllActivityInfo();
        }

        //活动结束切换为全服结算状态，opend：全服结算
        if (State == SprintActState.Open)
        {
            //结算状态初始化一下任务
            if (activityId == ActivityIdEnum.SprintAct_Rank)
            {
                // Entering Open rebuilds the rank task list and registers its statistics for the
                // current circle.
                UpdateTask();
            }
        }

        //切换到下一次倒计时状态
        if (State == SprintActState.CountDown)
        {
            // Non-rank activities always clear here; the rank activity keeps its data while a
            // reward is still unclaimed.
            bool isGetReward = false; // 判断是否达到最大周期 或领取奖励
            if (activityId == ActivityIdEnum.SprintAct_Rank)
            {
                isGetReward = GameEntity.DataCtrl.SprintAct.HasReward((int)activityId);
            }

            if (!isGetReward)
            {
                ClearSprintActData();
            }

            //下发系统邮件（礼包过期邮件，积分等级奖励）
            GameEntity.Email.StartRequest(6, 300); //--发生改变立刻下发数据

        }

        //更新状态切换定时器
        UpdateStateChangeTimer();
    }

    /// <summary>
    /// Arms a per-activity one-second timer that compares server time with the next boundary and
    /// then sets State. The setter re-enters the handler, which calls this method again, so each
    /// state arms the timer for its successor: WaitOpen to Open to CountDown to WaitOpen.
    /// </summary>
    private void UpdateStateChangeTimer()
    {
        // None has no next boundary, so the chain stops until setup runs again.
        if (State == SprintActState.None)
        {
            return;
        }

        long targetTime = 0;
        SprintActState nextState = SprintActState.None;

        //活动倒计时到开始时间
        switch (State)
        {
            case SprintActState.WaitOpen:
                targetTime = actInfo.StartTime;
                nextState = SprintActState.Open;
                break;
            case SprintActState.Open: //活动倒计时到结束时间
                targetTime = actInfo.KeepAt;
                nextState = SprintActState.CountDown;
                break;
            case SprintActState.CountDown:

                // With a reward pending, the state switches straight to WaitGetReward. The
                // WaitGetReward case returns without arming a timer, so the chain pauses until
                // TryResetSprintAct.
                if (GameEntity.DataCtrl.SprintAct.HasReward((int)activityId))
                {
                    //活动倒计时如果结束了，但不满足下个活动开启条件， 则停留在使用赛季状态
                    State = SprintActState.WaitGetReward;
                    return;
                }

                //活动倒计时到下轮开启时间间隔
                targetTime = actInfo.CdEndAt;
                nextState = SprintActState.WaitOpen;
                break;

            case SprintActState.WaitGetReward:

                // 等待玩家领取奖励
                // 已达最大周期 或 已领取奖励

                return;

            default:
                Debug.LogError($"运营沙盘不存在状态：{State}");
                break;
        }

        // 因为需要频繁切换冲刺活动开启关闭状态
        // 为了避免定时器叠加问题，需要存储定时器Key
        string timerKey = $"SpintActStateChangeTimerKey{activityId}";
        // Removing the old timer under the same key keeps at most one state timer per activity,
        // however often the state changes.
        GameEntity.TimerCtrl.RemoveTimerByKey(timerKey, false);
        GameEntity.TimerCtrl.AddTimer(timerKey, 1.0f, -1, () =>
        {
            long curTimeSeconds = GameEntity.DateTimeServer.TimeStamp;
            // The comparison is strict: with targetTime 300, the tick at 300 only refreshes the
            // UI, and the first tick after 300 switches the state.
            if (curTimeSeconds > targetTime)
            {
                //倒计时完成
                GameEntity.TimerCtrl.RemoveTimerByKey(timerKey, false);
                State = nextState;
            }
            else
            {
                //倒计时中间，通知UI更新（每秒刷新一次）
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_State_CountDown", (int)activityId));
            }
        }, destroyOnSceneChange: false);
    }

    //每次打开窗口检测冲刺数据是否需要重新设置
    public void TryResetSprintAct()
    {
        // This acts only once the pending reward has been claimed while in WaitGetReward;
        // otherwise the call does nothing.
        if (State == SprintActState.WaitGetReward &&
            !GameEntity.DataCtrl.SprintAct.HasReward((int)activityId))
        {
            UISprintActStoreWindow2 sprintActWindow = GameEntity.UICtrl.GetOpenWindow<UISprintActStoreWindow2>();
            if (sprintActWindow != null && sprintActWindow.IsOpening)
            {
                sprintActWindow.ToCloseWindow();
            }

            // Clearing the flag makes the setup below derive the state again. With no reward
            // pending, the season sync can now reset the local data and start the new season.
            m_isInit = false;
            OnAfterGetActivityInfo();
        }
    }

    #region 积分排行榜


    /// <summary>
    /// Re-fetched from the rank module on every access, and may be null.
    /// </summary>
    public RankInfoData rankInfo => GameEntity.Rank.GetRankInfoByRankIdEnum(RankIdEnum.SprintAct_Rank);

    /// <summary>
    /// Holds -1 until SortRankList finishes with a non-empty board.
    /// </summary>
    public int myRankCache = -1;

    /// <summary>
    /// Up to three tuples in rank order, each holding the equipment slots, the pet id and the
    /// skin-display flag of one top entry.
    /// </summary>
    public List<(MapField<int, EquipSlotData>, int, bool)> Top3RankExtraInfoList { get; private set; } = new List<(MapField<int, EquipSlotData>, int, bool)>(3);

    //初始化赛季排行榜数据
    private void InitSprintActRank()
    {
        // 定时上传赛季数据
        if (GameEntity.TimerCtrl.ExistTimer(TK_CommitScore)) return;
        // Every 60 seconds; the ExistTimer check above keeps a second instance from starting a
        // duplicate.
        GameEntity.TimerCtrl.AddTimer(TK_CommitScore, 60f, -1, () =>
        {
            // 排行榜结算后停止上传排行榜
            if (State == SprintActState.CountDown ||
                State == SprintActState.WaitGetReward)
            {
                return;
            }
            // Uploads use the stored season and sprint ids, so the score is tagged with the season
            // the local progress belongs to.
            int seasonId = GameEntity.DataCtrl.SprintAct.GetSeasonId((int)activityId);
            int sprintActId = GameEntity.DataCtrl.SprintAct.GetSprintActId((int)activityId);

            // 获取本赛季排行榜
            RequestSprintActRank().Coroutine();

            // 上传积分
            double score = GameEntity.DataCtrl.SprintAct.GetRankScore((int)activityId);
            // A score of zero or less is not sent, but the board refresh above is still requested.
            if(score > 0)
                GameEntity.WebRequest.RequestCommitRankInfo(RankIdEnum.SprintAct_Rank, score, seasonId, sprintActId).Coroutine();
        }, destroyOnSceneChange: false);
    }

    // 请求冲刺地貌排行榜
    public async ETTask RequestSprintActRank()
    {
        // The stored sprint id selects which board the server returns.
        int sprintActId = GameEntity.DataCtrl.SprintAct.GetSprintActId((int)activityId);
        await GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.SprintAct_Rank, sprintActId);
        
        // Order matters here. The own entry is filled first so the merge uses the current local
        // score. The top three are read after the sort, and the event fires only after every
        // request has finished.
        SetOwnRankData();
        SortRankList();
        await GetTop3RankUserInfo();

        GameEntity.EventCtrl.TriggerEvent("SprintAct_RankScore_Distribute");
    }

    /// <summary>
    /// Only the rank activity has a store window.
    /// </summary>
    public void OpenRankStoreWindow()
    {
        if (activityId != ActivityIdEnum.SprintAct_Rank)
            return;
        // The refresh is not awaited, so the window can open with older board data; the finished
        // refresh raises SprintAct_RankScore_Distribute.
        RequestSprintActRank().Coroutine();
        GameEntity.UICtrl.OpenWindow<UISprintActStoreWindow2>((win) =>
        {
            win.InitView(activityId);
        });
    }

    // 设置用户排行榜积分
    private void SetOwnRankData()
    {
        var rank = rankInfo;
        if (rank == null) return;

        // OwnData is rewritten from local player data on every refresh, so its name, level, avatar
        // and score follow the client rather than the server.
        rankInfo.OwnData.Name = GameEntity.DataCtrl.PlayerData.GetName();
        rankInfo.OwnData.Level = GameEntity.DataCtrl.Blueprint.GetLv();
        rankInfo.OwnData.Code = GameEntity.Account.AccountInfo.Uid;
        rankInfo.OwnData.RoleId = GameEntity.DataCtrl.PlayerData.GetCurrentRoleId();
        rankInfo.OwnData.Avatar = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        rankInfo.OwnData.Score = GameEntity.DataCtrl.SprintAct.GetRankScore((int)RankIdEnum.SprintAct_Rank);
    }

    // 排序排行榜
    private void SortRankList()
    {
        // With no board or an empty list, nothing is merged and myRankCache keeps its value.
        if (rankInfo == null || rankInfo.RankList.Count == 0)
            return;
        double currentScore = GameEntity.DataCtrl.SprintAct.GetRankScore((int)activityId);
        // Numbering starts from the first server index, so a partial board keeps its absolute
        // ranks.
        int fIndex = rankInfo.RankList[0].Index;
        bool isInsert = false;
        bool isRemoved = false;
        // OwnData is inserted once, before the first entry with a lower score, and the server's
        // own entry is removed. Example: scores 90, 80 and 70 (own), with a local score of 85,
        // give 90, 85 and 80. The inserted OwnData skips the code check because the first branch
        // is taken for it.
        for (int i = 0; i < rankInfo.RankList.Count; i++)
        {
            if (rankInfo.OwnData.Score > rankInfo.RankList[i].Score && !isInsert)
            {
                // If the player's score is not above any listed score, OwnData is appended only
                // when its server entry was dropped; otherwise it keeps whatever Index the server
                // sent. myRankCache then copies that value.
                rankInfo.RankList.Insert(i, rankInfo.OwnData);
                isInsert = true;
            }
            else if (rankInfo.RankList[i].Code == rankInfo.OwnData.Code)
            {
                rankInfo.RankList.RemoveAt(i);
                isRemoved = true;
                // Stepping back keeps the entry that shifted into this position from being
                // skipped.
                i--;
            }
        }

        if (isRemoved && !isInsert)
        {
            rankInfo.RankList.Add(rankInfo.OwnData);
        }

        // Equal scores share an index, and the next different score takes its position-based
        // index. Starting from 1, scores 90, 85, 85 and 80 get indexes 1, 2, 2 and 4.
        int index = fIndex; // 开始排名
        for (int i = 0; i < rankInfo.RankList.Count; i++)
        {
            if (i == 0)
            {
                rankInfo.RankList[i].Index = index;
            }
            else if (rankInfo.RankList[i].Score == rankInfo.RankList[i - 1].Score)
            {
                rankInfo.RankList[i].Index = rankInfo.RankList[i - 1].Index;
            }
            else
            {
                rankInfo.RankList[i].Index = index;
            }
            index++;
        }
        myRankCache = rankInfo.OwnData.Index;
    }

    // 获取前3用户数据
    public async ETTask GetTop3RankUserInfo()
    {
        // Cleared first, so an empty or missing board leaves no top entries.
        Top3RankExtraInfoList.Clear();

        if (rankInfo == null || rankInfo.RankList.Count == 0)
        {
            return;
        }

        // Results gather in a pooled list and are copied in only after every await, so readers
        // never see a half-filled Top3RankExtraInfoList.
        var temp = ListPool<(MapField<int, EquipSlotData>, int, bool)>.Get();
        for (int i = 0; i < rankInfo.RankList.Count && i < 3; i++)
        {
            var item = rankInfo.RankList[i];
            // Robot entries come from local config. Player entries need an awaited request each,
            // made one after another.
            if (item.RobotId > 0)
            {
                SprintActRobotCfgHelper.TryGetRobotInfo(item.RobotId, out var robotInfo);
                temp.Add((robotInfo.BaseEquips, robotInfo.Pet.Id, robotInfo.IsShowSkin));
            }
            else
            {
                var (isSuccess, response, error) = await GameEntity.WebRequest.RequestGetArenaPlayerInfo(item.Code);
                // A failed request adds no tuple, so the list can hold fewer than three entries,
                // and later tuples then shift up from their board positions.
                if (isSuccess && response.Info != null)
                {
                    temp.Add((response.Info.Detail.EquipData, response.Info.Detail.PetData.Id, response.Info.Detail.IsShowSkin));
                }
            }
        }

        Top3RankExtraInfoList.AddRange(temp);
        ListPool<(MapField<int, EquipSlotData>, int, bool)>.Release(temp);
    }

    #endregion

    #region 任务
    private TaskSystemEnum TASK_SYSTEM => activityId switch
    {
        ActivityIdEnum.SprintAct_Rank => TaskSystemEnum.SprintActTask,
        _ => TaskSystemEnum.SprintActTask
    };


    //初始化赛季任务数据
    public void InitTask()
    {
        // 更新当前任务
        UpdateTask();
    }

    // 更新当前循环的任务列表
    private void UpdateTask()
    {
        int curCircle = GameEntity.DataCtrl.SprintAct.GetCircleNum((int)activityId);
        // CurTasks is replaced by the configured task ids for this sprint and circle.
        CurTasks = SprintActCfgHelper.GetCircleTasks(ServerSprintActId, curCircle);

        //初始化统计数据
        curTaskType.Clear();
        foreach (var taskID in CurTasks)
        {
            AddTaskStatisticData(taskID);

            if (Enum.TryParse(SprintActCfgHelper.GetTaskCfg(taskID).TaskType, out TaskEnum taskType))
            {
                curTaskType.Add(taskType);
            }
        }
    }

    //添加任务统计数据
    private void AddTaskStatisticData(int taskID)
    {
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskID));
    }

    //清除任务统计数据，清除临时缓存数据
    private void ClearTaskStatisticDataAndTempData(int taskID)
    {
        //移除统计数据
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskID));
    }

    //获取任务公用信息
    private TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        Data_SprintAct_Task taskInfo = SprintActCfgHelper.GetTaskCfg(taskID);
        if (taskInfo == null)
        {
            // A task id without config yields an info with id -1, an empty type and null params.
            return new TaskCommonInfo(-1, "", null);
        }
        else
        {
            return new TaskCommonInfo(taskID, taskInfo.TaskType, taskInfo.TaskParams);
        }
    }

    //当赛季任务统计量改变
    public void CheckTask(TaskEnum taskType)
    {
        //不存在，可以当没有当前更新信息
        if (CurTasks == null || CurTasks.Length == 0)
        {
            return;
        }

        bool isUpdateTask = false;
        //检查当前赛季涉及到的更新类型
        for (int i = 0; i < CurTasks.Length; i++)
        {
            Data_SprintAct_Task taskInfo = SprintActCfgHelper.GetTaskCfg(CurTasks[i]);
            if (taskType.ToString() != taskInfo.TaskType)
            {
                continue;
            }

            isUpdateTask = true;
            break;
        }

        //冲刺活动TaskTip检查
        if (SprintActCfgHelper.IsRankActOpen())
        {
            // Tips require an open rank activity and a registered rank instance; without one, the
            // update event below is skipped too.
            if (!GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Rank, out SprintAct rankAct))
            {
                return;
            }

            for (int i = 0; i < CurTasks.Length; i++)
            {
                int taskId = CurTasks[i];
                Data_SprintAct_Task taskInfo = SprintActCfgHelper.GetTaskCfg(taskId);
                if (taskType.ToString() != taskInfo.TaskType)
                {
                    continue;
                }
                // Every current task of this type gets a tip check.
                CheckTaskTip(taskInfo, taskId);
            }
        }

        //如果此次更新，赛季活动任务有发生数据变化，通知更新，检查赛季任务内红点
        if (isUpdateTask)
        {
            // Fires only when a current task uses the updated type.
            GameEntity.EventCtrl.TriggerEvent("SprintAct_Task_UpdateChange");
        }
    }

    // 检查 任务是否有达成 => 增加提示
    private void CheckTaskTip(Data_SprintAct_Task cfg, int taskId)
    {
        TaskProgressData curProgressData = cfg.GetProgress(TaskSystemEnum.SprintActTask);
        bool isTipCache = GameEntity.DataCtrl.SprintAct.IsTaskInTipCache(taskId);
        // A tip is shown once per task: when progress reaches the target and the task isn't yet in
        // the tip cache, which is updated right after.
        if (curProgressData.curValue >= curProgressData.targetValue && !isTipCache)
        {
            GameEntity.TipCtrl.TipTask(cfg);
            GameEntity.DataCtrl.SprintAct.AddTaskInTipCache(taskId);
        }
    }

    //尝试领取任务奖励
    public void TryGetTaskReward(int taskId)
    {
        // Claims are one per task: a claimed task, a task without config or an incomplete task all
        // return here without a reward.
        if (GameEntity.DataCtrl.SprintAct.TaskIsGetReward((int)activityId, taskId))
        {
            return;
        }

        Data_SprintAct_Task taskInfo = SprintActCfgHelper.GetTaskCfg(taskId);
        if (taskInfo == null)
        {
            return;
        }

        if (taskInfo.GetProgress(TASK_SYSTEM).isComplete)
        {
            GetTaskReward(taskId);
        }
    }

    //领取任务奖励
    private void GetTaskReward(int taskId)
    {
        //奖励领取
        GameEntity.DataCtrl.SprintAct.AddInGetRewardTasks((int)activityId, taskId);

        // The claim was recorded just before this lookup, so it is kept even when the config is
        // missing.
        Data_SprintAct_Task cfg = SprintActCfgHelper.GetTaskCfg(taskId);
        if (cfg == null)
        {
            return;
        }

        // Rewards are built from the config's id and count lists.
        var rewardList = BaseRewardItem.CreateByRewardIds(cfg.TaskAwards, cfg.TaskAwardNums);
        var printInfoList = new List<PrintInfo>();
        int curToScrap = 0;
        foreach (var reward in rewardList)
        {
            // Rewards with prop id 701, and blueprint rewards whose print id equals
            // GetRandomPrintId, add their count to curToScrap. Other blueprint rewards add their
            // PrintInfo. These totals feed only the tracking event.
            if (reward.AwardPropId == 701)
            {
                // 这里应该仅发生在排行榜活动
                curToScrap += (int)reward.Count;
            }
            if (reward is BlueprintRewardItem printReward)
            {
                if (printReward.PrintId == BlueprintCfgHelper.GetRandomPrintId())
                {
                    curToScrap += (int)reward.Count;
                }
                else
                {
                    printInfoList.Add(printReward.PrintInfo);
                }
            }

            // Every reward is granted, whatever it counted toward.
            reward.RewardGet(true);
        }

        // 埋点统计
        if (curToScrap > 0 || printInfoList.Count > 0)
        {
            GameEntity.EventTrackCtrl.Event_blueprint_get(ETGetBlueprintType.get6, curToScrap, printInfoList);
        }

        //对任务执行该操作后，返回一个事件，让界面去更新任务状态
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_Task_GetReward", (int)activityId));
    }

    //领取循环奖励
    public void TryGetCircleReward()
    {
        int curCircle = GameEntity.DataCtrl.SprintAct.GetCircleNum((int)activityId);

        //如果已经领取奖励，直接退出
        if (GameEntity.DataCtrl.SprintAct.CircleIsGetReward((int)activityId, curCircle))
        {
            return;
        }

        //如果该循环可以领取， 领取该循环奖励
        if (CircleTasksIsAllGetReward())
        {
            //记录循环奖励已领取
            GameEntity.DataCtrl.SprintAct.AddInGetRewardCircles((int)activityId, curCircle);

            // The circle config is read with the server sprint id and the circle number from
            // before the advance below.
            Data_SprintAct_Circle curCircleCfg = SprintActCfgHelper.GetCircleCfg(ServerSprintActId, curCircle);
            var rewardList = BaseRewardItem.CreateByRewardIds(curCircleCfg.RewardIds, curCircleCfg.RewardNums);
            foreach (var reward in rewardList)
            {
                reward.RewardGet(true);
            }

            //切换到下一个循环
            ChangeTaskCircle();

            // Raised after the circle change, so listeners see the new task list.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_Circle_GetReward", (int)activityId));
        }
    }

    //当前任务是否全部领取
    public bool CircleTasksIsAllGetReward()
    {
        //是否能领取循环奖励（1.都达到了目标 2.都还没领取）
        int curIndex = 0;
        // Counts claimed task ids, so an empty task list counts as all claimed: 0 >= 0.
        foreach (var taskID in CurTasks)
        {
            if (GameEntity.DataCtrl.SprintAct.TaskIsGetReward((int)activityId, taskID))
            {
                curIndex++;
            }
        }

        // Task ids are distinct in normal config, so a count of claimed tasks reaching the length
        // means every task was claimed.
        return curIndex >= CurTasks.Length;
    }

    //当前循环是否有奖励可领取
    public bool IsCanGetReward()
    {
        // A pending task claim is reported before the circle reward is checked.
        if (CurTasks == null)
        {
            return false;
        }

        //有任务可以领取
        foreach (int taskID in CurTasks)
        {
            Data_SprintAct_Task cfg = SprintActCfgHelper.GetTaskCfg(taskID);
            if (cfg.GetProgress(TASK_SYSTEM).isComplete && !GameEntity.DataCtrl.SprintAct.TaskIsGetReward((int)activityId, taskID))
            {
                return true;
            }
        }

        //循环奖励可以领取
        if (CircleTasksIsAllGetReward())
        {
            // The circle reward counts only when every task is claimed and this circle's reward
            // has not been claimed yet.
            int circleNum = GameEntity.DataCtrl.SprintAct.GetCircleNum((int)activityId);
            return !GameEntity.DataCtrl.SprintAct.CircleIsGetReward((int)activityId, circleNum);
        }

        return false;
    }

    //切换下一个循环
    private void ChangeTaskCircle()
    {
        //最大循环不需要清除
        if (IsMaxCircle())
        {
            return;
        }

        //清除统计数据
        foreach (int taskId in CurTasks)
        {
            // Old statistics are removed before the counter advances, and UpdateTask then
            // registers the next circle's tasks.
            ClearTaskStatisticDataAndTempData(taskId);
        }

        //循环次数增加
        GameEntity.DataCtrl.SprintAct.AddCircleNum((int)activityId);

        //更新当前任务
        UpdateTask();

        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_TaskCircle_Change", (int)activityId));
    }

    //是否达到最大循环
    public bool IsMaxCircle()
    {
        // A configured maximum of zero or less means circles never stop advancing.
        int maxCircle = SprintActCfgHelper.GetSprintCircleNum(ServerSprintActId);
        if (maxCircle <= 0)
        {
            return false;
        }

        int curCircle = GameEntity.DataCtrl.SprintAct.GetCircleNum((int)activityId);
        // With a maximum of 3, circle 3 returns true, and circle 2 returns false.
        return curCircle >= maxCircle;
    }

    // 获取当前任务列表
    public int[] GetCurTasks()
    {
        // Returns the field itself, so callers share the live array until UpdateTask replaces it.
        return CurTasks;
    }



    /// <summary>
    /// Null until UpdateTask runs; only UpdateTask replaces it.
    /// </summary>
    private int[] CurTasks;
    /// <summary>
    /// Holds the parsed types of the current tasks and is rebuilt on every UpdateTask.
    /// </summary>
    private HashSet<TaskEnum> curTaskType = new HashSet<TaskEnum>();
    public bool IsCurTaskContainsType(TaskEnum taskType)
    {
        return curTaskType.Contains(taskType);
    }
    #endregion
}
