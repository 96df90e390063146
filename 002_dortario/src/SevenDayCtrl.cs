/*
 * Runs the seven-day event through its states Open, WaitReward and Close, which are stored in
 * GameEntity.DataCtrl.SevenDay. On startup InitCtrl re-checks the state, advances the day counter
 * by the calendar days since the last login, registers every configured task with the task
 * controller and starts a countdown timer; SystemUnlockFunc does the first-time setup on unlock.
 * While open, claiming task rewards adds points, and points unlock point rewards. When time runs
 * out the timer moves to WaitReward if anything is still claimable, else Close, and
 * OnActEndGetReward later grants the leftovers in one batch and closes.
 */
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 七天乐
/// </summary>
public class SevenDayCtrl : BaseCtrl
{
    /// <summary>
    /// Tag under which these tasks are registered with the task controller and under which their
    /// progress is read.
    /// </summary>
    private readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.SevenDay;
    /// <summary>
    /// Key of the single countdown timer; AddCountDownTimer removes any timer under it before
    /// adding one.
    /// </summary>
    private string SevenDayCtrlCountDownTimerKey = "SevenDayCtrlCountDownTimerKey";

    /// <summary>
    /// 系统是否解锁
    /// </summary>
    bool isSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SevenDay);

    public override void InitCtrl()
    {
        // A locked or already closed event needs no state check, day update, task registration or
        // timer.
        if (!isSystemUnlock || IsOver())
        {
            return;
        }
        // Order: settle the state, advance the day, register tasks so progress queries work, then
        // start the timer.
        CheckState();
        RecordData();
        InitSevenDayTask();
        AddCountDownTimer();
    }

    private void CheckState()
    {
        // Only an Open event can change here; WaitReward and Close are left as stored.
        if (GameEntity.DataCtrl.SevenDay.SevenDayState != SevenDayStateEnum.Open)
        {
            return;
        }
        var endTime = GameEntity.DataCtrl.SevenDay.GetEndTime().ToLocalDateTime();
        var now = GameEntity.DateTime.Now;
        double totalTime = (endTime - now).TotalSeconds;
        if (totalTime <= 0)
        {
            // Expired with something still claimable: hold in WaitReward so OnActEndGetReward can
            // grant it.
            if (IsCanGetTaskReward() || IsCanGetPointsReward() > 0)
            {
                GameEntity.DataCtrl.SevenDay.SevenDayState = SevenDayStateEnum.WaitReward;
                return;
            }
        }

        // Otherwise Open stays Open while time remains, and an expired event with nothing to claim
        // becomes Close.
        if (totalTime > 0)
        {
            GameEntity.DataCtrl.SevenDay.SevenDayState = SevenDayStateEnum.Open;
        }
        else
        {
            GameEntity.DataCtrl.SevenDay.SevenDayState = SevenDayStateEnum.Close;
        }
        
    }

    /// <summary>
    /// 判断系统是否已经关闭
    /// </summary>
    public bool IsOver()
    {
        return GameEntity.DataCtrl.SevenDay.SevenDayState == SevenDayStateEnum.Close;
    }

    /// <summary>
    /// 判断系统是否等待领取
    /// </summary>
    /// <returns></returns>
    public bool IsWaitGetReward()
    {
        return GameEntity.DataCtrl.SevenDay.SevenDayState == SevenDayStateEnum.WaitReward;
    }


    public bool IsOpen()
    {
        return GameEntity.DataCtrl.SevenDay.SevenDayState == SevenDayStateEnum.Open;
    }


    /// <summary>
    /// 检查七天乐内的任务
    /// </summary>
    /// <param name="taskType"></param>
    public void CheckTask(TaskEnum taskType)
    {
        if (!isSystemUnlock)
        {
            return;
        }
        var allTaskIds = SevenDayCfgHelper.GetAllTaskIds();
        if (allTaskIds == null)
            return;
        int taskCount = allTaskIds.Count;
        if (taskCount <= 0)
            return;
        bool typeContains = false;
        for (int i = 0; i < taskCount; i++)
        {
            var cfg = SevenDayCfgHelper.GetSevenDayTaskCfg(allTaskIds[i]);
            // The enum member's name must equal the config's TaskType string exactly; the IDs come
            // from the config table itself, so each lookup finds its entry.
            if (taskType.ToString() == cfg.TaskType)
            {
                typeContains = true;
                break;
            }
        }
        // The event fires at most once per call, however many configured tasks share this type.
        if (typeContains)
        {
            GameEntity.EventCtrl.TriggerEvent("Event_SevenDayTask_StateChange");
        }
    }

    /// <summary>
    /// 初始化七天乐任务
    /// </summary>
    public void InitSevenDayTask()
    {
        // Registers every configured task across all seven days, not just the days reached so far.
        var allTaskIds = SevenDayCfgHelper.GetAllTaskIds();
        foreach (int taskID in allTaskIds)
        {
            AddTaskStatisticData(taskID);
        }
    }

    private TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        var taskCfg = SevenDayCfgHelper.GetSevenDayTaskCfg(taskID);
        if (taskCfg == null)
        {
            // An unknown ID is registered with placeholder info whose ID is -1.
            return new TaskCommonInfo(-1, "", null);
        }
        return new TaskCommonInfo(taskID, taskCfg.TaskType, taskCfg.TaskParams);
    }

    private void AddTaskStatisticData(int taskID)
    {
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, GetTaskCommonInfo(taskID));
    }

    /// <summary>
    /// 记录数据
    /// </summary>
    void RecordData()
    {
        SevenDayDataService serData = GameEntity.DataCtrl.SevenDay;
        var day = serData.GetDay();
        // Day 0 means not started and 7 is the cap, so neither advances; the login time is not
        // updated in these cases either.
        if(day <= 0 || day >= 7)
        {
            return;
        }
        var lastLoginTime = serData.GetLoginTime().ToLocalDateTime();
        var now = GameEntity.DateTime.Now;

        // Dates are cut to midnight so the gap counts calendar days: a last login at 23:50 and a
        // check at 00:10 the next day give 1, while 08:00 to 22:00 on the same day give 0.
        var lastDate = new System.DateTime(lastLoginTime.Year, lastLoginTime.Month, lastLoginTime.Day);
        var nowDate = new System.DateTime(now.Year, now.Month, now.Day);

        var difference = nowDate - lastDate;
        var differenceInDays = difference.Days;

        // The new login time is saved before the day advance, whatever the gap, so the next gap is
        // measured from this run.
        serData.RecordLoginTime();

        if (differenceInDays > 0)
        {
            // AddDay clamps the result to 7, e.g. day 5 with a 4-day gap becomes 7.
            serData.AddDay(differenceInDays);
        }
    }

    /// <summary>
    /// 系统解锁
    /// </summary>
    public void SystemUnlockFunc()
    {
        SevenDayDataService serData = GameEntity.DataCtrl.SevenDay;
        // AddDay's clamp makes the day at least 1.
        serData.AddDay(1);
        serData.SevenDayState = SevenDayStateEnum.Open;
        // The end time is now plus the configured SevenDayDuring days.
        serData.RecordEndTime(NormalCfgHelper.Data.SevenDayDuring);
        serData.RecordLoginTime();
        InitSevenDayTask();
        AddCountDownTimer();
    }

    private void AddCountDownTimer()
    {
        // Removing first leaves a single timer even when InitCtrl and SystemUnlockFunc, or
        // repeated calls, both start it.
        GameEntity.TimerCtrl.RemoveTimerByKey(SevenDayCtrlCountDownTimerKey, false);
        GameEntity.TimerCtrl.AddTimer(SevenDayCtrlCountDownTimerKey, 1, -1, () =>
        {
            var endTime = GameEntity.DataCtrl.SevenDay.GetEndTime().ToLocalDateTime();
            var now = GameEntity.DateTime.Now;
            double totalTime = (endTime - now).TotalSeconds;
            // Remaining seconds go out on every tick; the value can be zero or negative on the
            // last tick.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_SevenDay_CountDown", totalTime));

            if (totalTime <= 0)
            {
                // The timer removes itself so the end logic runs once, then picks WaitReward or
                // Close by the same test as CheckState.
                GameEntity.TimerCtrl.RemoveTimerByKey(SevenDayCtrlCountDownTimerKey, false);
                if (IsCanGetTaskReward() || IsCanGetPointsReward() > 0)
                {
                    GameEntity.DataCtrl.SevenDay.SevenDayState = SevenDayStateEnum.WaitReward;

                }
                else
                {
                    GameEntity.DataCtrl.SevenDay.SevenDayState = SevenDayStateEnum.Close;
                }
                GameEntity.EventCtrl.TriggerEvent("Event_SevenDay_OnEnd");
            }
        }, destroyOnSceneChange: false);
    }



    /// <summary>
    /// GM加积分
    /// </summary>
    /// <param name="addPoints"></param>
    public void GMAddPoint(int addPoints)
    {
        // AddPoints ignores non-positive amounts; unlike a task claim, this does not run
        // CheckBigRewardCanGet.
        GameEntity.DataCtrl.SevenDay.AddPoints(addPoints);
        GameEntity.EventCtrl.TriggerEvent("Event_SevenDay_OnGetPoints");
    }

    /// <summary>
    /// 领取单个任务奖励并增加积分
    /// </summary>
    public void GetTaskRewardAndPoints(int taskId)
    {
        // No completion check here; callers decide the task is claimable. An unknown ID does
        // nothing.
        var taskCfg = SevenDayCfgHelper.GetSevenDayTaskCfg(taskId);
        if (taskCfg == null)
        {
            return;
        }

        var rewardIds = taskCfg.TaskAwards;
        if (rewardIds != null && rewardIds.Length > 0)
        {
            var itemList = BaseRewardItem.CreateByRewardIds(rewardIds, taskCfg.TaskAwardNums);
            for (int i = 0; i < itemList.Length; i++)
            {
                // Items are granted one at a time with RewardGet's first argument true, unlike the
                // batch window paths, which pass false.
                itemList[i].RewardGet(true, 1, Vector3.zero, Vector3.zero);
            }
        }
        var serData = GameEntity.DataCtrl.SevenDay;
        // Points are added before CheckBigRewardCanGet so the threshold test sees the new total;
        // marking the task complete keeps it out of later claimable checks.
        serData.AddPoints(taskCfg.RewardPoints);
        serData.AddInCompleteTasks(taskId);
        // The event carries the task ID and the day the task belongs to.
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_SevenDay_OnGetPoints", taskId, taskCfg.BelongDay));

        CheckBigRewardCanGet();
    }

    /// <summary>
    /// 检查终极奖励是否可以领取
    /// </summary>
    private void CheckBigRewardCanGet()
    {
        var bigRewardId = SevenDayCfgHelper.GetBigRewardId();
        var serData = GameEntity.DataCtrl.SevenDay;
        var curPoints = serData.GetPoints();
        Data_SevenDayPointsReward bigRewardCfg = SevenDayCfgHelper.GetSevenDayPointRewardCfg(bigRewardId);

        // The persisted flag limits Event_SevenDay_BigRewardCanGet to once per record, e.g.
        // crossing the threshold and then claiming again still fires it once.
        if(curPoints >= bigRewardCfg.NeedPoints  && !serData.IsSendCanGetBigRewardEvent())
        {
            GameEntity.EventCtrl.TriggerEvent("Event_SevenDay_BigRewardCanGet");
            serData.SendCanGetBigRewardEvent();
        }
    }

    /// <summary>
    /// 领取今天所有任务奖励并增加积分
    /// </summary>
    public void GetAllTaskRewardAndPoints()
    {
        // Covers every day from 1 to the current day, so unclaimed tasks from earlier days are
        // included.
        var allTaskIds = SevenDayCfgHelper.GetAllTaskIdsByDay(GameEntity.DataCtrl.SevenDay.GetDay());
        if (allTaskIds == null)
            return;
        var taskCount = allTaskIds.Count;
        Data_SevenDayTask taskCfg;
        List<int> canGetRewardTaskIds = new List<int>();
        // Candidates are collected first and claimed after, so the claimable set reflects the
        // state before any claim.
        for (int i = 0; i < taskCount; i++)
        {
            taskCfg = SevenDayCfgHelper.GetSevenDayTaskCfg(allTaskIds[i]);
            if (taskCfg == null)
                continue;

            //任务不是完成的情况下，检查是否满足完成条件
            if (!GameEntity.DataCtrl.SevenDay.TaskIsComplete(taskCfg.ID)
                && taskCfg.GetProgress(TASK_SYSTEM).isComplete)
            {
                canGetRewardTaskIds.Add(taskCfg.ID);
            }
        }
        taskCount = canGetRewardTaskIds.Count;
        for (int i = 0; i < taskCount; i++)
        {
            // Each claim goes through GetTaskRewardAndPoints, so each fires its own points event
            // and big-reward check.
            GetTaskRewardAndPoints(canGetRewardTaskIds[i]);
        }
    }

    /// <summary>
    /// 判断当前天数是否存在可领取的奖励
    /// </summary>
    public bool IsCanGetTaskReward()
    {
        // Same test as GetAllTaskRewardAndPoints over days 1 through the current day, stopping at
        // the first claimable task.
        var allTaskIds = SevenDayCfgHelper.GetAllTaskIdsByDay(GameEntity.DataCtrl.SevenDay.GetDay());
        if (allTaskIds == null)
            return false;
        int taskCount = allTaskIds.Count;
        Data_SevenDayTask taskCfg;
        for (int i = 0; i < taskCount; i++)
        {
            taskCfg = SevenDayCfgHelper.GetSevenDayTaskCfg(allTaskIds[i]);
            if (taskCfg == null)
                continue;
            //任务不是完成的情况下，检查是否满足完成条件
            if (!GameEntity.DataCtrl.SevenDay.TaskIsComplete(taskCfg.ID)
                && taskCfg.GetProgress(TASK_SYSTEM).isComplete)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断当前某一天是否存在可领取的奖励
    /// </summary>
    public bool IsCanGetTaskRewardByDay(int day)
    {
        // Days not yet reached have nothing claimable.
        if(GameEntity.DataCtrl.SevenDay.GetDay() < day)
        {
            return false;
        }
        var taskIds = SevenDayCfgHelper.GetTaskIdsByDay(day);
        if (taskIds == null)
            return false;
        int taskCount = taskIds.Count;
        Data_SevenDayTask taskCfg;
        for (int i = 0; i < taskCount; i++)
        {
            taskCfg = SevenDayCfgHelper.GetSevenDayTaskCfg(taskIds[i]);
            if (taskCfg == null)
                continue;
            //任务不是完成的情况下，检查是否满足完成条件
            if (!GameEntity.DataCtrl.SevenDay.TaskIsComplete(taskCfg.ID)
                && taskCfg.GetProgress(TASK_SYSTEM).isComplete)
            {
                return true;
            }
        }
        return false;
    }





    /// <summary>
    /// 领取积分奖励并打开奖励领取界面
    /// </summary>
    public void GetPointsRewardsAndOpenRewardWindow()
    {
        List<int> allPointsRewardIds = SevenDayCfgHelper.GetAllPointsRewardIds();
        if (allPointsRewardIds == null)
            return;
        List<Data_SevenDayPointsReward> canGetCfg = new List<Data_SevenDayPointsReward>();
        int pointsRewardCount = allPointsRewardIds.Count;
        Data_SevenDayPointsReward cfg;
        var serData = GameEntity.DataCtrl.SevenDay;
        int curPoint = serData.GetPoints();
        for (int i = 0; i < pointsRewardCount; i++)
        {
            cfg = SevenDayCfgHelper.GetSevenDayPointRewardCfg(allPointsRewardIds[i]);
            if (cfg == null)
                continue;
            // A point reward qualifies when its NeedPoints is met and it is not yet recorded, e.g.
            // with 120 points and thresholds 50, 100 and 150 where 50 is already claimed, only the
            // 100 reward qualifies.
            if(!serData.RewardIsGet(cfg.Id) && curPoint >= cfg.NeedPoints)
            {
                canGetCfg.Add(cfg);
            }
        }

        List<BaseRewardItem> itemList = new List<BaseRewardItem>();
        pointsRewardCount = canGetCfg.Count;
        for (int i = 0; i < pointsRewardCount; i++)
        {
            cfg = canGetCfg[i];
            var items = BaseRewardItem.CreateByRewardIds(cfg.RewardId, cfg.RewardNum);
            itemList.AddRange(items);
            // Each reward is recorded as claimed while its items are built, before the window
            // opens.
            serData.AddInGetPointsRewardIds(cfg.Id);
        }


        // The window only displays the items; the loop that follows grants them, with RewardGet's
        // first argument false.
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(itemList.ToArray());
        });

        //手动领取奖励
        pointsRewardCount = itemList.Count;
        for (int i = 0; i < pointsRewardCount; i++)
            itemList[i].RewardGet(false, 1, Vector3.zero, Vector3.zero);

        GameEntity.EventCtrl.TriggerEvent("Event_SevenDay_OnGetPointsReward");
    }

    /// <summary>
    /// 判断是否有可领取的积分奖励
    /// </summary>
    public int IsCanGetPointsReward()
    {
        // Returns a count, not a bool, so callers compare it with 0; the qualifying test matches
        // GetPointsRewardsAndOpenRewardWindow.
        List<int> allPointsRewardIds = SevenDayCfgHelper.GetAllPointsRewardIds();
        if (allPointsRewardIds == null)
            return 0;
        int pointsRewardCount = allPointsRewardIds.Count;
        Data_SevenDayPointsReward cfg;
        var serData = GameEntity.DataCtrl.SevenDay;
        int curPoint = serData.GetPoints();
        int canGetRewardCount = 0;
        for (int i = 0; i < pointsRewardCount; i++)
        {
            cfg = SevenDayCfgHelper.GetSevenDayPointRewardCfg(allPointsRewardIds[i]);
            if (cfg == null)
                continue;
            if (!serData.RewardIsGet(cfg.Id) && curPoint >= cfg.NeedPoints)
            {
                canGetRewardCount++;
            }
        }
        return canGetRewardCount;
    }


    /// <summary>
    /// 关闭回调中统一领取
    /// </summary>
    public void OnActEndGetReward()
    {
        // Totals per prop ID, shared by the local functions below so task and point rewards merge
        // into one list.
        Dictionary<int, double> combineProps = new Dictionary<int, double>();
        void GetTaskPointAndCombineTaskReward()
        {
            var allTaskIds = SevenDayCfgHelper.GetAllTaskIdsByDay(GameEntity.DataCtrl.SevenDay.GetDay());
            if (allTaskIds == null) return;

            int taskCount = allTaskIds.Count;
            Data_SevenDayTask taskCfg;
            List<Data_SevenDayTask> canGetRewardTaskCfg = new List<Data_SevenDayTask>();
            for (int i = 0; i < taskCount; i++)
            {
                taskCfg = SevenDayCfgHelper.GetSevenDayTaskCfg(allTaskIds[i]);
                if (taskCfg == null)
                    continue;

                //任务不是完成的情况下，检查是否满足完成条件
                if (!GameEntity.DataCtrl.SevenDay.TaskIsComplete(taskCfg.ID)
                    && taskCfg.GetProgress(TASK_SYSTEM).isComplete)
                {
                    canGetRewardTaskCfg.Add(taskCfg);
                }
            }
            taskCount = canGetRewardTaskCfg.Count;
            for (int i = 0; i < taskCount; i++)
            {
                taskCfg = canGetRewardTaskCfg[i];
                var serData = GameEntity.DataCtrl.SevenDay;
                // Points, completion marks and awards are applied here without granting items one
                // by one; the awards go into combineProps instead.
                serData.AddPoints(taskCfg.RewardPoints);
                serData.AddInCompleteTasks(taskCfg.ID);
                CombineProps(taskCfg.TaskAwards, taskCfg.TaskAwardNums);
            }
        }


        void CombinePointReward()
        {
            List<int> allPointsRewardIds = SevenDayCfgHelper.GetAllPointsRewardIds();
            if (allPointsRewardIds == null)
                return;
            List<Data_SevenDayPointsReward> canGetCfg = new List<Data_SevenDayPointsReward>();
            int pointsRewardCount = allPointsRewardIds.Count;
            Data_SevenDayPointsReward cfg;
            var serData = GameEntity.DataCtrl.SevenDay;
            int curPoint = serData.GetPoints();
            for (int i = 0; i < pointsRewardCount; i++)
            {
                cfg = SevenDayCfgHelper.GetSevenDayPointRewardCfg(allPointsRewardIds[i]);
                if (cfg == null)
                    continue;
                if (!serData.RewardIsGet(cfg.Id) && curPoint >= cfg.NeedPoints)
                {
                    canGetCfg.Add(cfg);
                }
            }

            pointsRewardCount = canGetCfg.Count;
            for (int i = 0; i < pointsRewardCount; i++)
            {
                cfg = canGetCfg[i];
                CombineProps(cfg.RewardId, cfg.RewardNum);
                serData.AddInGetPointsRewardIds(cfg.Id);
            }
        }

        void CombineProps(int[] propIds,double[] propNums)
        {
            // Arrays of unequal length are skipped whole. Matching IDs are summed, e.g. prop 5
            // with 10 from a task and 30 from a point reward becomes 40.
            if (propIds.Length != propNums.Length)
            {
                return;
            }
            var length = propIds.Length;
            int id = 0;
            for (int i = 0; i < length; ++i)
            {
                id = propIds[i];
                if (!combineProps.ContainsKey(propIds[i]))
                {
                    combineProps.Add(id, propNums[i]);
                }
                else
                {
                    combineProps[id] += propNums[i];
                }
            }
        }


        //之后奖励处理
        if (IsWaitGetReward())
        {
            // Task points are added first so point rewards reached through them count too, e.g. 90
            // points plus a pending task worth 20 gives 110 and unlocks a 100-point reward in the
            // same pass.
            GetTaskPointAndCombineTaskReward();
            CombinePointReward();

            // The state is set to Close whether or not there is something to grant.
            if(combineProps.Count > 0)
            {
                List<BaseRewardItem> itemList = new List<BaseRewardItem>();
                // Keys and Values of the same unchanged dictionary enumerate in matching order, so
                // each ID stays paired with its total.
                itemList.AddRange(BaseRewardItem.CreateByRewardIds(combineProps.Keys.ToArray(),combineProps.Values.ToArray()));
                GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
                {
                    win.InitView(itemList.ToArray());
                });

                //手动领取奖励
                var itemCount = itemList.Count;
                for (int i = 0; i < itemCount; i++)
                    itemList[i].RewardGet(false, 1, Vector3.zero, Vector3.zero);
            }

            // Once Close is stored, a later InitCtrl returns early through IsOver.
            GameEntity.DataCtrl.SevenDay.SevenDayState = SevenDayStateEnum.Close;
            GameEntity.EventCtrl.TriggerEvent("Evene_SevenDay_OnEndGetReward");
        }
    }
}
