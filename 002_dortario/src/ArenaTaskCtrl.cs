/*
 * Tracks the current arena season's task IDs and turns task progress into rewards, tips and UI
 * events. Nothing is loaded until the arena system is unlocked; InitTaskIds then fetches the
 * season's IDs and registers each one with the shared task statistics. CheckTask runs per task
 * type and raises a completion tip once per task, or a progress event otherwise.
 * GetTaskAwardAndClearTaskUselessData grants rewards, records completion in ArenaTaskDataService
 * and unregisters the statistics. ClearDailyData wipes tips, statistics and completions, then
 * reloads the IDs.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

public class ArenaTaskCtrl : BaseCtrl
{
    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ArenaTask;

    /// <summary>
    /// Holds task IDs whose completion tip has already shown. CheckTask skips these entirely until
    /// the reward is claimed or ClearDailyData runs.
    /// </summary>
    private HashSet<int> hasShownTipIDs = new HashSet<int>();

    private List<int> showTaskIDs = new List<int>();

    public bool IsSystemUnlock
    {
        get;
        private set;
    }

    public override void InitCtrl()
    {
        CheckSystemAndInitTaskIds();
    }

    /// <summary>
    /// 检查该系统是否已开启，如果已开启，获取当前赛季的任务ID，保存到本地缓存List中
    /// </summary>
    public void CheckSystemAndInitTaskIds()
    {
        // Once unlocked, the state latches, so later calls such as the unlock event do not reload
        // the IDs or register the statistics twice.
        if (IsSystemUnlock)
        {
            return;
        }
        IsSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Arena);
        if (IsSystemUnlock)
        {
            InitTaskIds();
        }
    }

    private void InitTaskIds()
    {
        int currentSeasonId = GameEntity.Arena.ArenaSeasonId;
        // The list is replaced, not merged, so IDs from an earlier season drop out.
        showTaskIDs = ArenaTaskCfgHelper.GetTaskIdsInSeason(currentSeasonId);
        foreach (var id in showTaskIDs)
        {
            AddTaskStatisticData(id);
        }
    }

    /// <summary> 判断taskID是否有效 </summary>
    public bool IsValidTaskID(int taskID)
    {
        return GameEntity.TaskCtrl.IsValidTaskID(taskID);
    }

    /// <summary>
    /// 根据TaskID判断当前角色是否达成待领取奖励的任务
    /// </summary>
    public bool IsAnyTaskAchievable()
    {
        if (showTaskIDs != null)
        {
            foreach (var taskID in showTaskIDs)
            {
                if (ArenaTaskCfgHelper.IsTaskAchievable(taskID))
                    return true;
            }
        }

        return false;
    }
    
    /// <summary> 获取当前赛季的任务列表（包括未完成和已完成的任务） </summary>
    public int[] GetCurrentTaskIds()
    {
        // Returns a copy, so callers cannot change the cached list.
        return showTaskIDs.ToArray();
    }

    /// <summary>
    /// 领取任务奖励 
    /// 1.领取奖励
    /// 2.移除本地缓存变量的任务ID
    /// 3.清理该任务统计的荒废数据
    /// </summary>
    public void GetTaskAwardAndClearTaskUselessData(int taskID, int mul)
    {
        // Three guards block repeat claims, unmet goals and IDs outside the current season list.
        // The ID stays in showTaskIDs after a claim, so the completed check is what stops a second
        // claim.
        if (GameEntity.DataCtrl.ArenaTask.IsTaskCompleted(taskID))
            return;

        if (ArenaTaskCfgHelper.IsTaskAchievable(taskID) == false)
            return;

        if (showTaskIDs.Contains(taskID) == false)
            return;

        //发放奖励
        GetTaskAward(taskID, mul);
        //移除已达成的任务
        ClearTaskStatisticDataAndTempData(taskID);
        
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ArenaTask_AfterGetTaskAward", taskID));
    }

    private void GetTaskAward(int taskID, int mul)
    {
        var cfg = ArenaTaskCfgHelper.GetTaskCfg(taskID);
        if (cfg == null)
            return;

        GetTaskAwardProps(cfg, mul, true);
        GameEntity.DataCtrl.ArenaTask.CompleteTask(taskID);
    }

    private void GetTaskAwardProps(Data_Task cfg, int mul = 1, bool isPlayEffect = true)
    {
        var props = cfg.GetAwardData();
        var pos = InputUtility.PointerUIWorldPos;
        foreach (var p in props)
        {
            //埋点
            if (p.AwardPropID == 2)
            {
                // Props with ID 2 also send a tracking event with the multiplied amount: a count
                // of 50 with mul 2 reports 100.
                GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get15, p.AwardPropCount * mul);
            }

            GameEntity.BackpackCtrl.AddProps(p, mul);
        }
    }

    /// <summary>
    /// 清理与该任务有关的统计任务和数据
    /// </summary>
    private void ClearTaskStatisticDataAndTempData(int taskID)
    {
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, ArenaTaskCfgHelper.GetTaskCommonInfo(taskID));
        RemoveShownTipId(taskID);
    }

    private void AddTaskStatisticData(int taskID)
    {
        GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, ArenaTaskCfgHelper.GetTaskCommonInfo(taskID));
    }

    /// <summary>
    /// 弹出提示，通知UI刷新
    /// </summary>
    public void CheckTask(TaskEnum taskType)
    {
        if (showTaskIDs.Count <= 0)
        {
            return;
        }

        // An exception from any task ends the whole scan and is only logged, so later tasks in the
        // list go unchecked in that call.
        try
        {
            for (int i = 0; i < showTaskIDs.Count; i++)
            {
                int iTaskID = showTaskIDs[i];
                if (ArenaTaskCfgHelper.ContainsTask(iTaskID))
                {
                    Data_Arena_Task taskCfg = ArenaTaskCfgHelper.GetTaskCfg(iTaskID);
                    // Only tasks whose TaskType string equals the enum's name are considered. A
                    // task that was already tipped gets neither the tip nor a progress event.
                    if (taskType.ToString() == taskCfg.TaskType)
                    {
                        if (ShownTipIdsContains(iTaskID) == false)
                        {
                            if (ArenaTaskCfgHelper.IsTaskAchievable(iTaskID))
                            {
                                ShowTaskCompletedTip(iTaskID);
                                NotifyUpdateUI(iTaskID);
                            }
                            else
                            {
                                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ArenaTask_ProgressUpdate", iTaskID));
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError(e.Message);
        }
    }

    private void NotifyUpdateUI(int taskId)
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ArenaTask_StatusChange", taskId));
    }

    public bool IsTaskListContains(int taskId)
    {
        return showTaskIDs.Contains(taskId);
    }

    #region 数据重置

    public void ClearDailyData()
    {
        hasShownTipIDs.Clear();
        // Statistics are removed before InitTaskIds registers them again, so the new registrations
        // survive. Reloading is skipped while the arena is still locked.
        GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum.ArenaTask);
        GameEntity.DataCtrl.ArenaTask.ClearCompletedData();
        if (IsSystemUnlock)
        {
            InitTaskIds();
        }
    }

    #endregion

    /// <summary>
    /// 播放提示 然后添加
    /// </summary>
    private void ShowTaskCompletedTip(int taskID)
    {
        GameEntity.TipCtrl.Tip("Common_121", 600f, 700f);
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.Tip);
        // Recording the ID here is what stops CheckTask from repeating the tip.
        AddShownTipId(taskID);
    }

    private void AddShownTipId(int taskId)
    {
        this.hasShownTipIDs.Add(taskId);
    }

    private void RemoveShownTipId(int taskId)
    {
        if (hasShownTipIDs.Contains(taskId))
        {
            hasShownTipIDs.Remove(taskId);
        }
    }

    private bool ShownTipIdsContains(int taskId)
    {
        return this.hasShownTipIDs.Contains(taskId);
    }
}
