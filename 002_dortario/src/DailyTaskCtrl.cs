/*
 * Runs the daily and weekly task feature. It registers configured daily tasks with the shared task
 * statistics system, turns completed tasks into points, and pays out daily and weekly rewards once
 * point thresholds are reached. Points are added to both daily and weekly counters in
 * DailyTaskDataService. A reward is claimable when the matching counter reaches its NeedPoints and
 * its ID is not yet recorded. ResetDailyTask unregisters every task, clears daily data and
 * registers again, and IsShowRedDot combines the three claimable checks.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public class DailyTaskCtrl : BaseCtrl
{
    /// <summary>
    /// Tags every statistic task this controller adds or removes, so removal matches the earlier
    /// registration.
    /// </summary>
    private readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.DailyTask;

    private bool isSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.DailyTask);

    public bool IsShowRedDot => IsCanGetDailyPoints() || CanGetDailyRewardCount() > 0 || CanGetWeeklyRewardCount() > 0;

    #region CheckTask
    /// <summary>
    /// Matches by enum name against the config's TaskType string. Example: game_login_n_times
    /// matches a config whose TaskType is "game_login_n_times", and the event fires once whatever
    /// the number of matches.
    /// </summary>
    public void CheckTask(TaskEnum taskType)
    {
        if (!isSystemUnlock)
        {
            return;
        }
        var taskIDs = DailyTaskCfgHelper.GetAllTaskIds();
        var length = taskIDs.Count;
        if (taskIDs == null || length <= 0)
        {
            return;
        }
        bool isContainTaskType = false;
        for (int i = 0; i < length; i++)
        {
            var taskCfg = DailyTaskCfgHelper.GetDailyTaskCfg(taskIDs[i]);
            if (taskType.ToString() == taskCfg.TaskType)
            {
                isContainTaskType = true;
                break;
            }
        }
        if (isContainTaskType)
        {
            GameEntity.EventCtrl.TriggerEvent("Event_DailyTask_StateChange");
        }
    }
    #endregion

    public override void InitCtrl()
    {
        InitDailyTask();
    }

    #region DailyTask

    public void InitDailyTask()
    {
        var cfgIdArray = DailyTaskCfgHelper.GetAllTaskIds();
        // When unlocked, every configured task is tracked. When locked, only the first config of
        // type game_login_n_times is registered, and the break stops after that match.
        if (isSystemUnlock)
        {
            foreach (var cfgId in cfgIdArray)
            {
                AddTaskStatisticData(cfgId);
            }
        }
        else
        {
            //第一个任务特殊处理
            foreach (var cfgId in cfgIdArray)
            {
                var cfg = DailyTaskCfgHelper.GetDailyTaskCfg(cfgId);
                if (cfg != null)
                {
                    if (cfg.TaskType == TaskEnum.game_login_n_times.ToString())
                    {
                        AddTaskStatisticData(cfgId);
                        break;
                    }
                }
            }
        }


    }

    public void ResetDailyTask()
    {


        // 清除上一天的任务数据
        var taskIDs = DailyTaskCfgHelper.GetAllTaskIds();
        // Removes every configured task, including ones never added while locked, using the same
        // TaskCommonInfo built from config that registration used.
        foreach (var taskID in taskIDs)
        {
            ClearTaskStatisticDataAndTempData(taskID);
        }
        // Only daily points, completed tasks and daily claims are cleared; weekly points and
        // claims are kept.
        GameEntity.DataCtrl.DailyTask.ResetDailyData();

        // Registration follows the current unlock state, so a day that starts unlocked tracks
        // every task.
        InitDailyTask();

    }

    #region Add&Clear data
    private TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        var cfg = DailyTaskCfgHelper.GetDailyTaskCfg(taskID);
        if (cfg == null)
        {
            // Unknown IDs give a placeholder with ID -1, an empty type and null params, which is
            // still passed to TaskCtrl.
            return new TaskCommonInfo(-1, "", null);
        }
        return new TaskCommonInfo(taskID, cfg.TaskType, cfg.TaskParams);
    }

    private void AddTaskStatisticData(int taskID)
    {
        var taskInfo = GetTaskCommonInfo(taskID);
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, taskInfo);
    }

    private void ClearTaskStatisticDataAndTempData(int taskID)
    {
        var taskInfo = GetTaskCommonInfo(taskID);
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, taskInfo);
    }

    #endregion

    public bool IsCanGetDailyPoints()
    {
        var cfgArray = DailyTaskCfgHelper.GetAllTaskCfgs();
        foreach (var item in cfgArray)
        {
            // A task is claimable when its points have not yet been taken and its progress is
            // complete; the loop returns on the first one.
            if (GameEntity.DataCtrl.DailyTask.IsTaskComplete(item.ID))
            {
                continue;
            }

            if (item.GetProgress(TaskSystemEnum.DailyTask).isComplete == false)
            {
                continue;
            }

            return true;
        }

        return false;
    }

    public void GetDailyPoints(int taskId)
    {
        var taskCfg = DailyTaskCfgHelper.GetDailyTaskCfg(taskId);
        if (taskCfg == null)
        {
            return;
        }

        // Records the task as completed, then adds its RewardPoints to both the daily and weekly
        // counts through AddPointsCount.
        GameEntity.DataCtrl.DailyTask.AddInDailyCompleteTasks(taskId);
        GameEntity.DataCtrl.DailyTask.AddPointsCount(taskCfg.RewardPoints);
        GameEntity.EventCtrl.TriggerEvent("Event_OnGet_DailyTaskPoints");
    }

    public void GetDailyRewardAndOpenRewardWindow()
    {
        var cfgArray = DailyTaskCfgHelper.GetAllDailyRewardCfgs();
        var curPoints = GameEntity.DataCtrl.DailyTask.GetDailyPointsCount();
        List<Data_DailyReward> tempList = new List<Data_DailyReward>();

        foreach (var cfg in cfgArray)
        {
            if (GameEntity.DataCtrl.DailyTask.IsGetDailyReward(cfg.Id))
            {
                continue;
            }

            // Every reached threshold is paid at once. Example: with 60 points, thresholds 20, 50
            // and 80, and 20 already claimed, only the 50 reward is paid.
            if (curPoints >= cfg.NeedPoints)
            {
                tempList.Add(cfg);
            }

        }

        List<BaseRewardItem> itemList = new List<BaseRewardItem>();
        foreach (var item in tempList)
        {
            itemList.Add(BaseRewardItem.CreateByRewardId(item.RewardId, item.RewardNum));
        }

        // Shows the same items that are granted below; with none eligible it opens with an empty
        // array.
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(itemList.ToArray());
        });

        foreach(var item in itemList)
        {
            // Diamond items also send a gem tracking event with their count.
            if(item.AwardPropId == (int)PropsIdEnum.Diamond)
            {
                GameEntity.EventTrackCtrl.Event_gem_getgold(ETGetGoldType.gem_get5,item.AwardPropCount);
            }
            item.RewardGet();
        }

        // IDs are recorded after the items are granted, and the event fires once for the whole
        // batch.
        UpdateDailyRewardState(tempList);

    }

    /// <summary>
    /// Uses the same filter as GetDailyRewardAndOpenRewardWindow but only counts, for IsShowRedDot.
    /// </summary>
    public int CanGetDailyRewardCount()
    {
        var cfgArray = DailyTaskCfgHelper.GetAllDailyRewardCfgs();
        var curPoints = GameEntity.DataCtrl.DailyTask.GetDailyPointsCount();
        int result = 0;

        foreach (var cfg in cfgArray)
        {
            if (GameEntity.DataCtrl.DailyTask.IsGetDailyReward(cfg.Id))
            {
                continue;
            }

            if (curPoints >= cfg.NeedPoints)
            {
                result++;
            }

        }

        return result;

    }

    private void UpdateDailyRewardState(List<Data_DailyReward> list)
    {
        foreach (var item in list)
        {
            GameEntity.DataCtrl.DailyTask.AddInGetDailyRewards(item.Id);
        }
        GameEntity.EventCtrl.TriggerEvent("Event_OnGet_DailyReward");

    }

    #endregion

    #region WeeklyTask
    /// <summary>
    /// Weekly version of the daily payout, using weekly points and without the diamond tracking
    /// event.
    /// </summary>
    public void GetWeeklyRewardAndOpenRewardWindow()
    {
        var cfgArray = DailyTaskCfgHelper.GetAllWeeklyRewardCfgs();
        var curPoints = GameEntity.DataCtrl.DailyTask.GetWeeklyPointsCount();
        List<Data_WeeklyReward> tempList = new List<Data_WeeklyReward>();

        foreach (var cfg in cfgArray)
        {
            if (GameEntity.DataCtrl.DailyTask.IsGetWeeklyReward(cfg.Id))
            {
                continue;
            }

            if (curPoints >= cfg.NeedPoints)
            {
                tempList.Add(cfg);
            }

        }

        List<BaseRewardItem> itemList = new List<BaseRewardItem>();
        foreach (var item in tempList)
        {
            itemList.Add(BaseRewardItem.CreateByRewardId(item.RewardId, item.RewardNum));
        }

        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(itemList.ToArray());
        });


        foreach (var item in itemList)
        {
            item.RewardGet();
        }

        UpdateWeekLyRewardState(tempList);
    }

    private void UpdateWeekLyRewardState(List<Data_WeeklyReward> list)
    {
        foreach (var item in list)
        {
            GameEntity.DataCtrl.DailyTask.AddInGetWeeklyRewards(item.Id);
        }
        GameEntity.EventCtrl.TriggerEvent("Event_OnGet_WeeklyReward");
    }

    public int CanGetWeeklyRewardCount()
    {
        var cfgArray = DailyTaskCfgHelper.GetAllWeeklyRewardCfgs();
        var curPoints = GameEntity.DataCtrl.DailyTask.GetWeeklyPointsCount();
        int result = 0;

        foreach (var cfg in cfgArray)
        {
            if (GameEntity.DataCtrl.DailyTask.IsGetWeeklyReward(cfg.Id))
            {
                continue;
            }

            if (curPoints >= cfg.NeedPoints)
            {
                result++;
            }

        }

        return result;
    }

    #endregion

    #region for test gm
    /// <summary>
    /// Adds 100 points to both the daily and weekly counters.
    /// </summary>
    public void GMAddPoints()
    {
        GameEntity.DataCtrl.DailyTask.AddPointsCount(100);
        GameEntity.EventCtrl.TriggerEvent("Event_OnGet_DailyTaskPoints");
    }
    #endregion


}
