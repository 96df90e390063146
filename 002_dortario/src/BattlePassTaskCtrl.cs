/*
 * Manages the tasks of the current battle pass: it lists and sorts them, registers daily task
 * statistics when the pass is open, and resets those statistics each day. CheckTask raises a
 * progress event when a task type matching a current task advances. TryGetTaskReward turns a
 * completed, unclaimed task into pass experience through BattlePassCtrl.AddBattlePassExp, and
 * claim state lives in DataCtrl.Task.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using System.Linq;
using System;

public class BattlePassTaskCtrl : BaseCtrl
{
    #region 管理当前通行证的任务
    public List<int> CurTaskList
    {
        get
        {
            // Empty when the system is locked, or when the pass is closed and has no positive
            // PassId; a closed pass that still has a positive id keeps its task list.
            if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BattlePass) ||
                (!GameEntity.DataCtrl.BattlePassData.IsOpen 
                && GameEntity.DataCtrl.BattlePassData.BattlePassInfo.PassId <= 0))
                return new List<int>();
            return BattlePassCfgHelper.GetBattlePassTaskIdList(GameEntity.DataCtrl.BattlePassData.BattlePassInfo.PassId);
        }
    }
    #endregion
    #region 处理当前任务，将当前的任务排序，主要有三个优先级，1：已领取的任务排在最后，2：已完成的任务排在最前，3：实际Id值从小到大排列
    public List<int> SortedCurrentTasks
    {
        get
        {
            List<int> tempList = new List<int>(CurTaskList);
            // Claimed tasks go last, completed ones first among the rest, then ascending id; for
            // example, 3 (claimed), 5 (complete) and 2 (open) sort as 5, 2, 3.
            tempList.Sort((a, b) =>
            {
                int alreadyGetTaskA = GameEntity.DataCtrl.Task.IsAlreadyGetBattlePassTaskReward(a) ? 1 : 0;
                int alreadyGetTaskB = GameEntity.DataCtrl.Task.IsAlreadyGetBattlePassTaskReward(b) ? 1 : 0;

                if (alreadyGetTaskA != alreadyGetTaskB)
                {
                    return alreadyGetTaskA - alreadyGetTaskB;
                }

                var taskCfgA = BattlePassCfgHelper.GetBattlePassTaskCfg(a);
                var taskCfgB = BattlePassCfgHelper.GetBattlePassTaskCfg(b);

                int completeCheckA = taskCfgA.GetProgress(TaskSystemEnum.BattlePassTask).isComplete ? 1 : 0;
                int completeCheckB = taskCfgB.GetProgress(TaskSystemEnum.BattlePassTask).isComplete ? 1 : 0;

                if (completeCheckA != completeCheckB)
                {
                    return completeCheckB - completeCheckA;
                } 
                return a - b;
            });
            return tempList;
        }
    }
    #endregion
    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.BattlePassTask;
    public bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BattlePass);

    /// <summary>
    /// Nothing is registered while the system is locked or no pass is open.
    /// </summary>
    public override void InitCtrl()
    {
        if (!IsSystemUnlock)
            return;
        if (!GameEntity.BattlePassCtrl.IsOpen)
            return;
        InitTaskIds();
    }
    /// <summary>
    /// 初始化通行证任务统计ID，每日的任务直接可以统计，但是除了每日的任务，其他任务需要监听到具体事件才能开启统计
    /// </summary>
    private void InitTaskIds()
    {
        foreach(var taskId in BattlePassCfgHelper.GetAllDailyResetTasks())
        {
            AddTaskStatisticData(taskId);
        }

        //通行证开启条件之一为登录游戏，所以进来的这个函数中，就需要自动统计一次
        GameEntity.TaskCtrl.StatisticGainProps(TaskCfgHelper.GetStatisticKeyIDByTask(
            TaskEnum.game_login_n_times), true, 1);
        GameEntity.BattlePassTask.CheckTask(TaskEnum.game_login_n_times);
    }

    public bool IsValidTaskID(int taskID)
    {
        return GameEntity.TaskCtrl.IsValidTaskID(taskID);
    }
    private void ClearTaskStatisticDataAndTempData(int taskID)
    {
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, BattlePassCfgHelper.GetTaskCommonInfo(taskID));
    }
    /// <summary>
    /// 添加普通任务，主要是用于统计的时候
    /// </summary>
    /// <param name="taskID"></param>
    private void AddTaskStatisticData(int taskID)
    {
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, BattlePassCfgHelper.GetTaskCommonInfo(taskID));
    }
    /// <summary>
    /// 重置每日任务统计
    /// </summary>
    public void ResetDailyTaskStatistic()
    {
        // For each daily task, both its statistic and its claimed mark are cleared, so the task
        // can be progressed and claimed again.
        foreach (int taskID in BattlePassCfgHelper.GetAllDailyResetTasks())
        {
            ClearTaskStatisticDataAndTempData(taskID);
            //同时也对即将领取的任务清理掉
            GameEntity.DataCtrl.Task.ResetIsGetBattlePassTaskId(taskID);
        }
    }
    public void CheckTask(TaskEnum taskType)
    {
        if (!IsSystemUnlock)
            return;
        try
        {
            // CurTaskList is a getter, so the loop re-fetches the list from config on each access;
            // task types match when the enum name equals the configured string. Any exception is
            // logged rather than thrown.
            if (CurTaskList.Count <= 0)
                return;
            bool needNotify = false;
            for (int i = 0; i < CurTaskList.Count; i++)
            {
                var taskCfg = BattlePassCfgHelper.GetBattlePassTaskCfg(CurTaskList[i]);
                if (taskType.ToString() == taskCfg.TaskType)
                {
                    needNotify = true;
                    break;
                }
            }
            if (needNotify)
            {
                GameEntity.EventCtrl.TriggerEvent(GameEventDefines.BattlePass_TaskProgressUpdate.ToString());
            }
        }
        catch (Exception ex) 
        {
            UnityEngine.Debug.LogError(ex);
        }
    }
    private void GetTaskAwardExp(int taskId)
    {
        // The task is marked claimed before experience is added, so a re-entrant claim is rejected
        // by the check in TryGetTaskReward.
        GameEntity.DataCtrl.Task.AddIsGetBattlePassTaskId(taskId);
        var taskCfg = BattlePassCfgHelper.GetBattlePassTaskCfg(taskId);
        GameEntity.BattlePassCtrl.AddBattlePassExp(taskCfg.AddExp, ETBattlePassUpLvType.task);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.BattlePass_TaskProgressUpdate.ToString(), taskId));
    }
    /// <summary>
    /// 尝试领取任务奖励，主要是检查任务是否领取，以及任务是否完成（完成任务的前提是需要从通行证界面检查上次的奖励是否解锁）
    /// </summary>
    /// <param name="taskID"></param>
    public void TryGetTaskReward(int taskID)
    {
        // An already-claimed task is ignored silently, and an incomplete one does nothing and
        // shows no tip.
        if (GameEntity.DataCtrl.Task.IsAlreadyGetBattlePassTaskReward(taskID))
            return;
        if (BattlePassCfgHelper.GetBattlePassTaskCfg(taskID).GetProgress(TaskSystemEnum.BattlePassTask).isComplete)
        {
            GetTaskAwardExp(taskID);
            GameEntity.TipCtrl.Tip(GameEntity.LanguageCtrl.GetById("Common_47"));
        }
    }
}
