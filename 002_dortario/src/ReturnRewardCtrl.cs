/*
 * Runs the return event for a player who comes back after a long absence. It decides open and
 * close state, counts sign-in and task days, registers tasks with the task system, and grants
 * sign-in, task and points rewards. All progress lives in GameEntity.DataCtrl.ReturnReward, and
 * all thresholds come from ReturnRewardCfgHelper. InitCtrl fixes the order: an expired event moves
 * to WaitReward or Close, task days advance by the calendar gap since the stored login time, and
 * then the event may reopen from the logout gap. While the event is open, per-second timers push
 * countdown events and move the state on expiry. OnActEndGetReward grants whatever is left and
 * closes the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Purchasing;

public class ReturnRewardCtrl : BaseCtrl
{
    //计时器key
    private string ReturnRewardCtrlCountDownTimerKey = "ReturnRewardCtrlCountDownTimerKey";

    /// <summary>
    /// Each timer key lets a later call remove the previous timer before adding a new one, so
    /// timers never stack.
    /// </summary>
    private string ReturnRewardNextDayTimerKey = "ReturnRewardNextDayTimerKey";
    
    /// <summary>
    /// Key under which this event's tasks are registered with the task system, removed from it and
    /// read back from it.
    /// </summary>
    private readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ReturnReward;
    /// <summary>
    /// 是否开启中
    /// </summary>
    public bool IsOpen => GameEntity.DataCtrl.ReturnReward.ReturnRewardState == ReturnRewardStateEnum.Open;
    
    /// <summary>
    /// 是否等待奖励领取状态
    /// </summary>
    public bool IsWaitReward => GameEntity.DataCtrl.ReturnReward.ReturnRewardState == ReturnRewardStateEnum.WaitReward;
    /// <summary>
    /// 是否活动结束关闭状态
    /// </summary>
    public bool IsClose => GameEntity.DataCtrl.ReturnReward.ReturnRewardState == ReturnRewardStateEnum.Close;
    /// <summary>
    /// 控制器初始化
    /// </summary>
    public override void InitCtrl()
    {
        // Runs before CheckCanOpen so an expired event can reach Close and then reopen in the same
        // startup if the offline gap is long enough.
        CheckIsEnd();//更新状态
        // Reads the stored login time, so it has to run before TryRecordLoginTime records a new
        // one.
        CalcAcrossTaskDayByOpen();//计算跨越天数
        
        CheckCanOpen();//结束后可能重新开启
        TryRecordLoginTime();
        AddCountDownTimer();
        CheckCanAddSignInDays();
        InitTask();

        GameEntity.WindowPop.AddWindowPopCondition(WindowPopTypeEnum.ReturnReward,
            new WindowPopInfo(CheckShowReturnRewardPopWindow, 1));
    }

    #region 窗口弹出逻辑 功能入口时
    
    /// <summary>
    /// 条件判断
    /// </summary>
    /// <returns></returns>
    private bool CheckShowReturnRewardPopWindow()
    {
        // Each check vetoes the popup; only an open event with no previous scene, no active guide
        // and no window reported by HasOpenWindow3 passes.
        if (GameEntity.GameSceneCtrl.LastSceneType != null)
        {
            return false;
        }

        if (GameEntity.GuideCtrl.IsGuiding)
        {
            return false;
        }

        if (!IsOpen)
        {
            return false;
        }

        if (GameEntity.UICtrl.HasOpenWindow3())
        {
            return false;
        }
        return true;
    }
    
    #endregion
    
    
    #region 状态判断（进入游戏判断）
    
    /// <summary>
    /// 更新状态 
    /// </summary>
    private void CheckIsEnd()
    {
        // Init and Close are skipped, so only Open and WaitReward are re-evaluated; a WaitReward
        // event can therefore drop to Close on a later startup.
        if (GameEntity.DataCtrl.ReturnReward.ReturnRewardState != ReturnRewardStateEnum.Init && !IsClose)
        {
            var endTime = GameEntity.DataCtrl.ReturnReward.GetEndTime();
            var now = GameEntity.DateTime.Now; 
            var leftSeconds = (endTime - now).TotalSeconds;
            if (leftSeconds <= 0)
            {
                CheckChangeState();
            }
        }
    }

    /// <summary>
    /// 状态确定
    /// </summary>
    private void CheckChangeState()
    {
        var endTime = GameEntity.DataCtrl.ReturnReward.GetEndTime();
        var now = GameEntity.DateTime.Now;
        // Times are cut to calendar dates, so an event ending on one day at 23:00 and checked two
        // days later at 01:00 counts as 2 days, not 1.
        var endTimeOnlyDay = new DateTime(endTime.Year, endTime.Month, endTime.Day);
        var nowTimeOnlyDay = new DateTime(now.Year, now.Month, now.Day);
        var days = (nowTimeOnlyDay - endTimeOnlyDay).Days;
        
        // Past the OfflineDay limit the event closes even if rewards are still unclaimed.
        if (days >= ReturnRewardCfgHelper.Const.OfflineDay)
        {
            ChangeState(ReturnRewardStateEnum.Close);
        }
        else
        {
            // Otherwise it waits for claims only if a sign-in day, a task or a points tier is
            // still claimable.
            if (HasReceiveState() || IsCanGetTaskReward() || IsCanGetPointsRewardCount() > 0)
            {
                ChangeState(ReturnRewardStateEnum.WaitReward);
            }
            else
            {
                ChangeState(ReturnRewardStateEnum.Close);
            }
        }
    }
    #endregion

    #region 活动开启
    /// <summary>
    /// 检查是否可以开启活动
    /// </summary>
    private void CheckCanOpen()
    {
        // The event opens only when the system is unlocked and the event isn't already open.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ReturnReward))
        {
            return;
        }

        if (IsOpen)
        {
            return;
        }

        var lastLogoutTime = GameEntity.DataCtrl.BaseData.LastLogoutTime;
        
        
        var now = GameEntity.DateTime.Now;
        
        var lastLogoutOnlyDay = new DateTime(lastLogoutTime.Year, lastLogoutTime.Month, lastLogoutTime.Day);
        var nowTimeOnlyDay = new DateTime(now.Year, now.Month, now.Day);
        var days = (nowTimeOnlyDay - lastLogoutOnlyDay).Days;
                
        // WaitReward never reopens here. Example: with OfflineDay 7, a last logout on day 1 and
        // now on day 8, the gap is 7 and the event reopens.
        if ((IsClose || GameEntity.DataCtrl.ReturnReward.ReturnRewardState == ReturnRewardStateEnum.Init) && days >= ReturnRewardCfgHelper.Const.OfflineDay)
        {
            // Reopening wipes the saved progress and unregisters all task statistics first, then
            // sets Open, starts task day 1 and records the end time from DuringDay.
            GameEntity.DataCtrl.ReturnReward.ResetData();
            ResetTaskStatistic();
            var data = GameEntity.DataCtrl.ReturnReward;
            ChangeState(ReturnRewardStateEnum.Open);
            data.AddTaskDay(1);
            data.RecordEndTime(ReturnRewardCfgHelper.Const.DuringDay);
        }
    }
    #endregion
    #region 登录活动背景时间刷新
    private void TryRecordLoginTime()
    {
        if (!IsOpen)
        {
            return;
        }
        GameEntity.DataCtrl.ReturnReward.RecordLoginTime();
    }

    private void CalcAcrossTaskDayByOpen()
    {
        if (!IsOpen)
        {
            return;
        }

        var data = GameEntity.DataCtrl.ReturnReward;
        var taskDay = data.GetTaskDay();
        // A task day of 0 means no day is set; at or past the total there are no further days to
        // unlock.
        if (taskDay <= 0 || taskDay >= ReturnRewardCfgHelper.GetTaskTotoalDay())
        {
            return;
        }

        var loginTime = data.GetLoginTime();
        var now = GameEntity.DateTime.Now; 
        var loginTimeOnlyDay = new DateTime(loginTime.Year, loginTime.Month, loginTime.Day);
        var nowTimeOnlyDay = new DateTime(now.Year, now.Month, now.Day);
        var days = (nowTimeOnlyDay - loginTimeOnlyDay).Days;
                
        // A gap of 3 calendar days on task day 2 gives day 5; no cap against the total is applied
        // here.
        if (days > 0)
        {
            data.AddTaskDay(days);
        }
    }
    #endregion
    #region 刷新UI状态变化
    /// <summary>
    /// 添加活动结束倒计时相关，活动未开启时不需要进行此操作
    /// </summary>
    private void AddCountDownTimer()
    {
        if (!IsOpen)
        {
            return;
        }
        // Removing the old timer first makes repeated calls, such as from GMOpenAct, replace it
        // rather than add a second one.
        GameEntity.TimerCtrl.RemoveTimerByKey(ReturnRewardCtrlCountDownTimerKey);
        GameEntity.TimerCtrl.AddTimer(ReturnRewardCtrlCountDownTimerKey, 1f, -1, () =>
        {
            var endTime = GameEntity.DataCtrl.ReturnReward.GetEndTime();
            var now = GameEntity.DateTime.Now;                
            var leftSeconds = (endTime - now).TotalSeconds;
            // leftSeconds goes out on every tick, including the final non-positive one, so
            // listeners also receive the expiry tick.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_ReturnReward_CountDown", leftSeconds));
            if (leftSeconds <= 0)
            {
                // At expiry the timer stops itself, and CheckChangeState then picks WaitReward or
                // Close.
                GameEntity.TimerCtrl.RemoveTimerByKey(ReturnRewardCtrlCountDownTimerKey);
                CheckChangeState();
            }
        });
    }
    
    //改变状态
    private void ChangeState(ReturnRewardStateEnum state)
    {
        GameEntity.DataCtrl.ReturnReward.ReturnRewardState = state;
        // The state is saved first and then broadcast as its integer value.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_ReturnReward_StateChange",(int)state));
    }
    
    /// <summary>
    /// 刷新登录天数
    /// </summary>
    private void CheckCanAddSignInDays()
    {
        if (!IsOpen)
        {
            return;
        }
        GameEntity.TimerCtrl.RemoveTimerByKey(ReturnRewardNextDayTimerKey);
        // This timer only raises a per-second event for listeners; it doesn't change the sign-in
        // count.
        GameEntity.TimerCtrl.AddTimer(ReturnRewardNextDayTimerKey, 1f, -1, () =>
        {
            GameEntity.EventCtrl.TriggerEvent("Event_SignInCountDown_Change");
        });
        
        var lastLogoutTime = GameEntity.DataCtrl.BaseData.LastLogoutTime;
        var now = GameEntity.DateTime.Now;
        // The check compares year, month and day. A logout yesterday at 23:59 followed by a login
        // today at 00:01 adds a day, while a second login on the same date adds none. The count
        // moves only when this method runs.
        if (now.Year == lastLogoutTime.Year && now.Month == lastLogoutTime.Month && now.Day == lastLogoutTime.Day)
        {
            return;
        }
        GameEntity.DataCtrl.ReturnReward.SignInDaysCount++;
    }
    #endregion

    #region  每日登录奖励
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetSignInReward(int id, Vector3 startPositon)
    {
        // id is the 1-based sign-in day passed to GetSignInDataById.
        var cfg = ReturnRewardCfgHelper.GetSignInDataById(id);
        if (cfg == null)
        {
            return;
        }
        // Only plays the fly animation for the day's rewards; receive state isn't written here.
        GameEntity.FlyAnim.PlayPropFly(cfg.RewardsId,startPositon, cfg.RewardsCount);
    }
    #endregion
    #region  进入主城检查窗口弹出
    /// <summary>
    /// 优先弹出登录弹窗
    /// </summary>
    public void TryShowReturnRewardWindow()
    {
        if (!IsOpen)
        {
            return;
        }

        if (GameEntity.UICtrl.HasOpenWindow3())
        {
            return;
        }
        
        // The first login of the day shows the main event window; later logins that day show the
        // pack window.
        if (GameEntity.DataCtrl.BaseData.IsDayFirstLogin)
        {
            GameEntity.UICtrl.OpenWindow<UIReturnRewardWindow>(win => win.InitView());
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIReturnRewardPackWindow>(win => win.InitView());
        }
    }
    #endregion
    #region GM
    /// <summary>
    /// Forces the open branch of CheckCanOpen without the unlock or offline checks, then repeats
    /// the InitCtrl steps that need an open event.
    /// </summary>
    public void GMOpenAct()
    {
        if (IsOpen)
        {
            return;
        }
        GameEntity.DataCtrl.ReturnReward.ResetData();
        ResetTaskStatistic();
        var data = GameEntity.DataCtrl.ReturnReward;
        ChangeState(ReturnRewardStateEnum.Open);
        data.AddTaskDay(1);
        data.RecordEndTime(ReturnRewardCfgHelper.Const.DuringDay);
        TryRecordLoginTime();
        AddCountDownTimer();
        CheckCanAddSignInDays();
        InitTask();
    }

    public void GMCloseAct()
    {
        if (!IsOpen)
        {
            return;
        }
        CheckChangeState();
    }

    public void GMAddDay()
    {
        // Sign-in days stop at the number of task days, but the task day itself keeps growing.
        if (GameEntity.DataCtrl.ReturnReward.SignInDaysCount < ReturnRewardCfgHelper.GetTaskTotoalDay())
        {
            GameEntity.DataCtrl.ReturnReward.SignInDaysCount++;
            GameEntity.EventCtrl.TriggerEvent("Event_SignInData_Change");
        }

        GameEntity.DataCtrl.ReturnReward.AddTaskDay(1);
        GameEntity.EventCtrl.TriggerEvent("Event_ReturnReward_OnTaskUpdate");
    }
    
    public void GMAddPoint(int addPoint)
    {
        GameEntity.DataCtrl.ReturnReward.AddPoints(addPoint);
        GameEntity.EventCtrl.TriggerEvent("Event_ReturnReward_OnGetTaskReward");
    }
    #endregion

    #region 回归工具

    public bool HasReceiveState()
    {
        var data = GameEntity.DataCtrl.ReturnReward;
        var cfgs = ReturnRewardCfgHelper.GetSignInDataList();
        // Only days already reached are checked: with 3 sign-in days and 7 configs, days 1 to 3
        // are scanned, and any unclaimed one returns true.
        for (var i = 1; i <= Math.Min(data.SignInDaysCount,cfgs.Count); i++)
        {
            if (!data.GetReceiveState(i))
            {
                return true;
            }
        }
        return false;
    }
    
    public List<BaseRewardItem> GetRemainReward()
    {
        var combineProps = new Dictionary<int, double>();
        var data = GameEntity.DataCtrl.ReturnReward;
        var cfgs = ReturnRewardCfgHelper.GetSignInDataList();
        for (int i = 1; i <= Math.Min(data.SignInDaysCount, cfgs.Count); i++)
        {
            if (!data.GetReceiveState(i))
            {
                // RewardsId and RewardsCount are read as parallel arrays, and amounts for the same
                // ID add up: 100 of ID 5 on day 1 and 50 on day 3 merge to 150.
                for (int j = 0; j < cfgs[i - 1].RewardsId.Length; j++)
                {
                    if (combineProps.ContainsKey(cfgs[i - 1].RewardsId[j]))
                    {
                        combineProps[cfgs[i - 1].RewardsId[j]] += cfgs[i - 1].RewardsCount[j];
                    }
                    else
                    {
                        combineProps[cfgs[i - 1].RewardsId[j]] = cfgs[i - 1].RewardsCount[j];
                    }
                }
            }
        }

        return BaseRewardItem.CreateByRewardIds(combineProps.Keys,combineProps.Values).ToList();
    }

    public bool AreAllReceived()
    {
        var data = GameEntity.DataCtrl.ReturnReward;
        var cfgs = ReturnRewardCfgHelper.GetSignInDataList();
        // The inverse of HasReceiveState over the same day range; with zero sign-in days it
        // returns true.
        for (var i = 1; i <= Math.Min(data.SignInDaysCount,cfgs.Count); i++)
        {
            if (!data.GetReceiveState(i))
            {
                return false;
            }
        }
        return true;
    }

    public void InitTask()
    {
        if (!IsOpen)
        {
            return;
        }
    
        var cfgList = ReturnRewardCfgHelper.GetAllTaskCfgs();
        var day = GameEntity.DataCtrl.ReturnReward.GetTaskDay();
        foreach (var cfg in cfgList)
        {
            // Tasks flagged IsOpenReceiveTask register regardless of the current day.
            if (cfg.IsOpenReceiveTask)
            {
                AddTaskStatisticData(cfg.ID);
                continue;
            }
            if (day < cfg.BelongDay)
            {
                // This returns rather than skips, so configs must come in nondecreasing BelongDay
                // order. Once a task for a later day is met, every config after it, flagged or
                // not, stays unregistered.
                return;
            }
            AddTaskStatisticData(cfg.ID);            
        }
    }

    /// <summary>
    /// 检查对应任务类型是否符合条件并触发更新
    /// </summary>
    /// <param name="taskType">任务类型</param>
    public void CheckTask(TaskEnum taskType)
    {
        if (!IsOpen)
        {
            return;
        }
        
        var allTaskIdList = ReturnRewardCfgHelper.GetAllTaskIds();
        
        if (allTaskIdList == null)
        {
            return;
        }
        
        var count = allTaskIdList.Count;
        if (count <= 0)
        {
            return;
        }
        
        bool hasTask = false;
        for (int i = 0; i < count; i++)
        {
            // The IDs come from the helper's own keys, so each lookup finds a config.
            var cfg = ReturnRewardCfgHelper.GetTaskCfg(allTaskIdList[i]);
            //这里会频繁触发，先比较类型
            if (taskType.ToString() != cfg.TaskType)
            {
                continue;
            }

            // One matching config is enough: the loop stops and a single update event is raised.
            // TaskType is compared exactly to the enum's name.
            hasTask = true;
            break;
        }

        if (hasTask)
        {
            GameEntity.EventCtrl.TriggerEvent("Event_ReturnReward_OnTaskUpdate");
        }
    }
    
    /// <summary>
    /// 添加统计任务数据
    /// </summary>
    private void AddTaskStatisticData(int taskID)
    {
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskID));
    }
    
    /// <summary>
    /// 方便调用方法的包装
    /// </summary>
    /// <param name="taskID">任务id</param>
    /// <returns>TaskCommonInfo</returns>
    private TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        var taskCfg = ReturnRewardCfgHelper.GetTaskCfg(taskID);
        if (taskCfg == null)
        {
            // An unknown ID yields a placeholder with ID -1, an empty type and null params instead
            // of null.
            return new TaskCommonInfo(-1,"",null);
        }
        return new TaskCommonInfo(taskID,taskCfg.TaskType,taskCfg.TaskParams);
    }
    
    /// <summary>
    /// 重置所有统计任务数据
    /// </summary>
    public void ResetTaskStatistic()
    {
        var allTaskIdList = ReturnRewardCfgHelper.GetAllTaskIds();
        // Every configured task is removed from the statistics, whatever the current day.
        foreach (var taskId in allTaskIdList)
        {
            ClearTaskStatisticDataAndTempData(taskId);
        }
    }
    
    /// <summary>
    /// 清除统计任务数据和相关的临时数据
    /// </summary>
    /// <param name="taskID">任务id</param>
    private void ClearTaskStatisticDataAndTempData(int taskID)
    {
        //删除任务统计内容
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM,GetTaskCommonInfo(taskID));
    }

    //领取指定任务的奖励
    public void GetTaskReward(int taskId,Vector3 startPos)
    {
        var cfg = ReturnRewardCfgHelper.GetTaskCfg(taskId);
        if (cfg == null)
        {
            return;
        }
        // Checks neither task progress nor earlier completion; it grants the awards, adds
        // RewardPoints and marks the task complete in one go.
        if (cfg.TaskAwards != null && cfg.TaskAwards.Length > 0)
        {
            //物品数组
            var items = BaseRewardItem.CreateByRewardIds(cfg.TaskAwards,cfg.TaskAwardNums);
            foreach (var reward in items)
            {
                //播放飞行效果
                reward.RewardGet(true, 1, startPos);
            }
        }

        var data = GameEntity.DataCtrl.ReturnReward;
        data.AddPoints(cfg.RewardPoints);
        //添加已完成ID队列
        data.AddInCompleteTasks(taskId);
        
        GameEntity.EventCtrl.TriggerEvent("Event_ReturnReward_OnGetTaskReward");
    }
    
    //是否有可领取的任务
    public bool IsCanGetTaskReward()
    {
        var data = GameEntity.DataCtrl.ReturnReward;
        // Scans every day up to the current task day; task day 0 makes GetAllTaskIdsByDay return
        // null, hence false.
        var taskIdList = ReturnRewardCfgHelper.GetAllTaskIdsByDay(data.GetTaskDay());
        if (taskIdList == null)
        {
            return false;
        }
        var count = taskIdList.Count;
        for (int i = 0; i < count; i++)
        {
            var cfg = ReturnRewardCfgHelper.GetTaskCfg(taskIdList[i]);
            if (cfg == null)
            {
                continue;
            }

            if (data.TaskIsComplete(cfg.ID))
            {
                continue;
            }

            // A task counts only when its tracked progress is complete and it hasn't been claimed
            // yet.
            if (cfg.GetProgress(TASK_SYSTEM).isComplete)
            {
                return true;
            }
        }

        return false;
    }
    
    //是否有可领取的任务
    public bool IsCanGetTaskRewardByDay(int day)
    {
        var data = GameEntity.DataCtrl.ReturnReward;
        // Days not yet reached never report claimable tasks.
        if (data.GetTaskDay() < day)
        {
            return false;
        }
        var taskIdList = ReturnRewardCfgHelper.GetTaskIdsByDay(day);
        if (taskIdList == null)
        {
            return false;
        }
        var count = taskIdList.Count;
        for (int i = 0; i < count; i++)
        {
            var cfg = ReturnRewardCfgHelper.GetTaskCfg(taskIdList[i]);
            if (cfg == null)
            {
                continue;
            }

            if (data.TaskIsComplete(cfg.ID))
            {
                continue;
            }

            if (cfg.GetProgress(TASK_SYSTEM).isComplete)
            {
                return true;
            }
        }

        return false;
    }

    //领取指定任务积分奖励
    public void GetTaskPointsReward(int rewardId,Vector3 startPos)
    {
        var cfg = ReturnRewardCfgHelper.GetTaskPointsRewardCfg(rewardId);
        if (cfg == null)
        {
            return;
        }
        // Grants the single reward and marks the tier as taken; NeedPoints isn't checked here.
        var propData = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNum);
        propData.RewardGet(true,1,startPos);
        GameEntity.DataCtrl.ReturnReward.AddInGetTaskPointsRewardIds(rewardId);
        GameEntity.EventCtrl.TriggerEvent("Event_ReturnReward_OnGetPointsReward");
    }

    //可领取积分奖励数量
    public int IsCanGetPointsRewardCount()
    {
        var rewardIds = ReturnRewardCfgHelper.GetAllPointsRewardIds();
        if (rewardIds == null)
        {
            return 0;
        }

        var count = rewardIds.Count;
        Data_ReturnRewardPoints cfg;
        var data = GameEntity.DataCtrl.ReturnReward;
        var curPoints = data.GetPoints();
        var getCount = 0;;
        for (int i = 0; i < count; i++)
        {
            cfg = ReturnRewardCfgHelper.GetTaskPointsRewardCfg(rewardIds[i]);
            if (cfg == null)
            {
                continue;
            }

            if (data.TaskPointsRewardIsGet(cfg.Id))
            {
                continue;
            }

            // Counts unclaimed tiers already reached: tiers at 100, 200 and 300, with 250 points
            // and tier 100 claimed, give 1.
            if (curPoints >= cfg.NeedPoints)
            {
                getCount++;
            }
        }

        return getCount;
    }
    
    public void OnActEndGetReward()
    {
        var itemList = new List<BaseRewardItem>();
        
        // 如果有剩余没领取的登录奖励，自动领取
        var remainRewards = GetRemainReward();
        // GetRemainReward always builds a new list, so when it is empty nothing is added.
        if (remainRewards != null || remainRewards.Count >0)
        {
            itemList.AddRange(remainRewards);
        }

        // Task and points rewards are auto-granted only in WaitReward; leftover sign-in rewards
        // are collected in any state.
        if (IsWaitReward)
        {
            //--Step 1 任务奖励
            //如果完成有领取而没领取，这里一起发出来
            var combineProps = new Dictionary<int, double>();

            void GetCanRewardTaskIdsAndAddPointsAndReward()
            {
                //获取可领取任务
                var taskIdList = ReturnRewardCfgHelper.GetAllTaskIdsByDay(GameEntity.DataCtrl.ReturnReward.GetTaskDay());

                if (taskIdList == null)
                {
                    return;
                }
                
                var count = taskIdList.Count;
                Data_ReturnReward_Task cfg;
                var canRewardList = new List<Data_ReturnReward_Task>();
                for (int i = 0; i < count; i++)
                {
                    cfg = ReturnRewardCfgHelper.GetTaskCfg(taskIdList[i]);
                    
                    if (cfg == null)
                    {
                        continue;
                    }

                    if (GameEntity.DataCtrl.ReturnReward.TaskIsComplete(cfg.ID))
                    {
                        continue;
                    }

                    if (cfg.GetProgress(TASK_SYSTEM).isComplete)
                    {
                        canRewardList.Add(cfg);
                    }
                }

                count = canRewardList.Count;
                for (int i = 0; i < count; i++)
                {
                    cfg = canRewardList[i];
                    var data = GameEntity.DataCtrl.ReturnReward;
                    // Points are added here, before the points tiers are scanned, so these tasks
                    // can unlock tiers in the same pass.
                    data.AddPoints(cfg.RewardPoints);
                    data.AddInCompleteTasks(cfg.ID);
                    MergeRewardAndFlyAnim(cfg.TaskAwards, cfg.TaskAwardNums);
                }
            }

            void MergeRewardAndFlyAnim(int[] propIds, double[] propNums)
            {
                // Only merges amounts into combineProps and plays no animation; if the arrays
                // differ in length, that task's awards are skipped entirely.
                if (propIds.Length != propNums.Length)
                {
                    return;
                }

                var propId = 0;
                
                for (int i = 0; i < propIds.Length; i++)
                {
                    propId = propIds[i];
                    
                    if (!combineProps.ContainsKey(propId))
                    {
                        combineProps.Add(propId,propNums[i]);
                    }
                    else
                    {
                        combineProps[propId] += propNums[i];
                    }
                }
            }
            
            //--Step 2积分奖励 
            void GetCanRewardPointsIdsAndReward()
            {
                var rewardIds = ReturnRewardCfgHelper.GetAllPointsRewardIds();
                if (rewardIds == null)
                {
                    return;
                }
                var canRewardCfgs = new List<Data_ReturnRewardPoints>();
                
                var count = rewardIds.Count;
                Data_ReturnRewardPoints cfg;
                var data = GameEntity.DataCtrl.ReturnReward;
                var curPoints = data.GetPoints();
                for (int i = 0; i < count; i++)
                {
                    cfg = ReturnRewardCfgHelper.GetTaskPointsRewardCfg(rewardIds[i]);
                    if (cfg == null)
                    {
                        continue;
                    }

                    if (data.TaskPointsRewardIsGet(cfg.Id))
                    {
                        continue;
                    }

                    if (curPoints >= cfg.NeedPoints)
                    {
                        canRewardCfgs.Add(cfg);
                    }
                }

                count = canRewardCfgs.Count;
                for (int i = 0; i < count; i++)
                {
                    cfg = canRewardCfgs[i];
                    //积分奖励先不播放动效
                    if (!combineProps.ContainsKey(cfg.RewardId))
                    {
                        combineProps.Add(cfg.RewardId,cfg.RewardNum);
                    }
                    else
                    {
                        combineProps[cfg.RewardId] += cfg.RewardNum;
                    }
                    data.AddInGetTaskPointsRewardIds(cfg.Id);
                }
            }
            
            // The task claim runs before the points pass. With 180 points, an unclaimed task worth
            // 30 lifts the total to 210 and so unlocks a tier needing 200.
            if (IsCanGetTaskReward() || IsCanGetPointsRewardCount() > 0 || itemList.Count > 0)
            {
                GetCanRewardTaskIdsAndAddPointsAndReward();
                
                GetCanRewardPointsIdsAndReward();
                
                if (combineProps.Count > 0)
                {
                    itemList.AddRange(BaseRewardItem.CreateByRewardIds(
                        combineProps.Keys.ToArray(), 
                        combineProps.Values.ToArray()));
                }
            }
            
        }
        //需要发奖励
        if(itemList.Count>0)
        {
            // One window lists every merged item, then each item is granted with RewardGet(false),
            // unlike the true passed where a fly effect plays.
            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(win =>
            {
                win.InitView(itemList.ToArray());
            });
            
            //领取奖励
            var itemCount = itemList.Count;
            for (int i = 0; i < itemCount; i++)
            {
                itemList[i].RewardGet(false);
            }
        }

        // The event closes whether or not there was something to grant.
        ChangeState(ReturnRewardStateEnum.Close);
    }
    #endregion
}
