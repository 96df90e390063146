/*
 * Tracks the main quest line for the current terrain. It holds the shown task ID, registers each
 * valid main task with the shared task system for progress statistics, and pays out rewards.
 * Claiming a task runs in a fixed order: award and mark complete, drop its statistics and tip
 * record, advance the shown task if it was the one claimed, re-register statistics, then fire
 * MainTask_AfterGetTaskAward and a guide check. CheckTask is the progress hook. It raises a
 * one-time completion tip per task, recorded in a per-terrain set, or else a progress-update
 * event.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class MainTaskCtrl : BaseCtrl
{
    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.MainTask;
    public int ShowTaskID { get; private set; }
    /// <summary>
    /// Task IDs whose completion tip has already been shown, grouped by the terrainId field. An
    /// entry is removed when its task is claimed, so the tip state is cleared along with it.
    /// </summary>
    private Dictionary<int, HashSet<int>> hasShownTipIDsDic = new Dictionary<int, HashSet<int>>();

    private int terrainId = -1;
    /// <summary>
    /// Task types that still record the tip and play the tip sound, but show no tip text.
    /// </summary>
    private HashSet<TaskEnum> DontShowTipTaskEnums = new HashSet<TaskEnum>() { TaskEnum.gear_build, TaskEnum.dig_treasure_n_times };

    private bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.MainTask);

    public override void InitCtrl()
    {
        InitTaskIds();

    }

    public bool IsValidTaskID(int taskID)
    {
        return GameEntity.TaskCtrl.IsValidTaskID(taskID);
    }

    public bool IsCurTaskAchievable()
    {
        return MainTaskCfgHelper.IsTaskAchievable(ShowTaskID);
    }

    private void InitTaskIds()
    {
        // Skips reloading when the terrainId field already matches the current scene.
        if (terrainId == GameEntity.DataCtrl.TerrainData.CurrentScene)
        {
            return;
        }

        ShowTaskID = MainTaskCfgHelper.GetCurTaskId();
        UpdateTaskIds();
    }

    private void UpdateTaskIds()
    {
        // Registers every main task ID that TaskCtrl reports as valid with the shared statistics.
        // It runs after each claim so the registrations follow the new completion state.
        List<int> taskIDs = MainTaskCfgHelper.GetMainTaskIds();
        int taskID = 0;
        for (int i = 0; i < taskIDs.Count; i++)
        {
            taskID = taskIDs[i];
            if (IsValidTaskID(taskID))
            {
                GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, MainTaskCfgHelper.GetTaskCommonInfo(taskID));
            }
        }
    }

    public int GetCurrentTaskId()
    {
        return ShowTaskID;
    }

    public void GetTaskAwardAndClearTaskUselessData(int taskID, int mul = 1)
    {
        // Already-claimed tasks return here, so calling this twice for one ID pays only once.
        if (GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
        {
            return;
        }
        if (!MainTaskCfgHelper.IsTaskAchievable(taskID))
        {
            return;
        }

        GetTaskAward(taskID, mul);
        ClearTaskStatisticDataAndTempData(taskID);

        int nextTaskID = 0;
        // nextTaskID stays 0 when a task other than the shown one is claimed, and the event below
        // carries that 0.
        if (ShowTaskID == taskID)
        {
            nextTaskID = SetNextTask();
        }

        UpdateTaskIds();

        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("MainTask_AfterGetTaskAward", taskID, nextTaskID));

        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterGetTaskAward);
    }

    private void GetTaskAward(int taskID, int mul)
    {
        Data_Task cfg = MainTaskCfgHelper.GetTaskCfg(taskID);
        // With no config the task is neither paid nor marked complete, yet the caller still clears
        // its statistics and may advance the shown task.
        if (cfg == null)
        {
            return;
        }

        GetTaskAwardProps(cfg, mul);
        GameEntity.DataCtrl.MainTask.CompleteTask(taskID);
    }

    public void GetTaskRewards()
    {
        var taskIds = MainTaskCfgHelper.GetMainTaskIds();
        int cnt = taskIds.Count;
        // All completed IDs are gathered before any claim, so every check sees progress from
        // before the first reward. IDs already claimed are filtered out inside
        // GetTaskAwardAndClearTaskUselessData.
        List<int> validIds = new List<int>();
        for (int i = 0; i < cnt; i++)
        {
            if (MainTaskCfgHelper.GetTaskCfg(taskIds[i]).GetProgress(TaskSystemEnum.MainTask).isComplete)
            {
                validIds.Add(taskIds[i]);
            }
        }
        for (int i = 0; i < validIds.Count; i++)
        {
            GetTaskAwardAndClearTaskUselessData(validIds[i], 1);
        }
    }

    /// <summary>
    /// The props of every finished but unclaimed task, i.e. what GetTaskRewards would pay out.
    /// </summary>
    public BasePropDetail[] GetAllCanReceiveRewardData()
    {
        List<BasePropDetail> props = new List<BasePropDetail>();
        foreach (int taskId in MainTaskCfgHelper.GetMainTaskIds())
        {
            Data_Task cfg = MainTaskCfgHelper.GetTaskCfg(taskId);
            if (!GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskId) && cfg.GetProgress(TaskSystemEnum.MainTask).isComplete)
            {
                props.AddRange(cfg.GetAwardData());
            }
        }
        return props.ToArray();
    }

    public bool IsCanGetTaskReward()
    {
        List<int> taskIds = MainTaskCfgHelper.GetMainTaskIds();
        int cnt = taskIds.Count;
        for (int i = 0; i < cnt; i++)
        {
            // The shown task is excluded, so this is true only when some other main task has
            // complete progress, whether claimed or not.
            if (taskIds[i] != ShowTaskID && (MainTaskCfgHelper.GetTaskCfg(taskIds[i]).GetProgress(TaskSystemEnum.MainTask).isComplete))
            {
                return true;
            }
        }
        return false;
    }

    private void GetTaskAwardProps(Data_Task cfg, int mul = 1, bool isPlayEffect = true)
    {
        var props = cfg.GetAwardData();
        // One pointer position is read for all props, so every reward effect starts from the same
        // point.
        Vector3 worldPos = InputUtility.PointerUIWorldPos;
        foreach (var data in props)
        {
            // For prop ID 2 a tracking event is also logged, with the count already multiplied by
            // mul, e.g. 50 × 2 = 100.
            if (data.AwardPropID == 2)
            {
                GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get15, data.AwardPropCount * mul);
            }

            BaseRewardItem baseReward = BaseRewardItem.CreateByPropDetail(data);
            baseReward.RewardGet(isPlayEffect, mul, worldPos);
        }
    }

    private void ClearTaskStatisticDataAndTempData(int taskID)
    {
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, MainTaskCfgHelper.GetTaskCommonInfo(taskID));
        this.RemoveShownTipId(taskID);
    }

    private int SetNextTask()
    {
        // ShowTaskID takes the next ID even when it is not valid. Only a valid one is registered
        // for statistics.
        int nextTaskID = MainTaskCfgHelper.GetNextTask(ShowTaskID, GameEntity.DataCtrl.TerrainData.CurrentScene);
        ShowTaskID = nextTaskID;
        if (IsValidTaskID(nextTaskID))
        {
            GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, MainTaskCfgHelper.GetTaskCommonInfo(ShowTaskID));
        }
        return nextTaskID;
    }

    public void CheckTask(TaskEnum taskType)
    {
        if (!IsSystemUnlock)
        {
            return;
        }

        try
        {
            List<int> taskIDs = MainTaskCfgHelper.GetMainTaskIds();
            if (taskIDs == null)
            {
                return;
            }
            int taskIDCount = taskIDs.Count;
            if (taskIDCount <= 0)
            {
                return;
            }

            // The loop only asks whether any main task config has this task type. The tip check
            // below then always looks at ShowTaskID, not at the matching task.
            bool find = false;

            for (int i = 0; i < taskIDCount; i++)
            {
                Data_Task cfg = MainTaskCfgHelper.GetTaskCfg(taskIDs[i]);
                if (cfg == null)
                {
                    continue;
                }
                if (TaskCfgHelper.GetTaskTypeString(taskType) != cfg.TaskType)
                {
                    continue;
                }

                find = true;
                break;
            }

            int taskID = ShowTaskID;
            if (find)
            {
                // The tip and status change fire once per task while it is achievable. Afterwards,
                // or while it is not achievable, only the generic progress event is raised.
                if (!ShownTipIdsContains(taskID) && MainTaskCfgHelper.IsTaskAchievable(taskID))
                {
                    NotifyUpdateUI(taskID);
                    ShowTaskCompletedTip(taskID);
                }
                else
                {
                    GameEntity.EventCtrl.TriggerEvent("MainTask_ProgressUpdate");
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }
    }

    private void NotifyUpdateUI(int taskId)
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("MainTask_StatusChange", taskId));
    }

    public void ClearTerrainData(int terrainId)
    {
        GameEntity.DataCtrl.MainTask.ClearTerrainData(terrainId);
        GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum.MainTask);
    }

    public void GM_CompleteAllTasksInCurTerrain()
    {
        var taskIds = MainTaskCfgHelper.GetAllTasksInTerrain();
        foreach (var id in taskIds)
        {
            if (!GameEntity.DataCtrl.MainTask.IsTaskCompleted(id))
            {
                GameEntity.DataCtrl.MainTask.CompleteTask(id);
            }
        }

        // -1 leaves no shown task after every terrain task has been marked complete without
        // rewards.
        ShowTaskID = -1;
        GameEntity.EventCtrl.TriggerEvent("MainTask_StatusChange");
    }

    public void GM_ResetCurrentTerrainMainTaskData()
    {
        ClearTerrainData(GameEntity.DataCtrl.TerrainData.CurrentScene);
        // Clearing comes first so the reload below runs against the emptied terrain data.
        InitTaskIds();
        GameEntity.EventCtrl.TriggerEvent("MainTask_StatusChange");
    }

    private void ShowTaskCompletedTip(int taskID)
    {
        if (ShownTipIdsContains(taskID))
        {
            return;
        }
        TaskEnum taskEnums = TaskCfgHelper.GetTaskEnum(MainTaskCfgHelper.GetTaskCfg(taskID).TaskType);
        if (!DontShowTipTaskEnums.Contains(taskEnums))
        {
            GameEntity.TipCtrl.Tip("Common_121", 600, 700);
        }
        // The sound and the recorded ID apply to every task type, including those without tip
        // text.
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.Tip);
        AddShownTipId(taskID);
    }

    private void AddShownTipId(int taskId)
    {
        this.hasShownTipIDsDic.GetOrAdd(this.terrainId).Add(taskId);
    }

    private void RemoveShownTipId(int taskId)
    {
        HashSet<int> ids = this.hasShownTipIDsDic.GetOrAdd(this.terrainId);
        if (ids.Contains(taskId))
        {
            ids.Remove(taskId);
        }
    }

    public bool ShownTipIdsContains(int taskId)
    {
        return this.hasShownTipIDsDic.GetOrAdd(this.terrainId).Contains(taskId);
    }
}
