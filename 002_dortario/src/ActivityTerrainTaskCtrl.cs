/*
 * Tracks the shown tasks for the activity terrain. These are an array of SHOWTASK_COUNT task ids
 * for the current activity scene, registered with TaskCtrl for statistics. CheckTask, given a task
 * type, raises either a completion tip or a progress event for matching tasks. Claiming a task
 * awards its props, marks it completed, unregisters it and refills its slot with the next task.
 * Tip state is kept per terrain id, so a task's tip is raised once until the task is claimed.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public partial class ActivityTerrainTaskCtrl : BaseCtrl
{
    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ActTerrainTask;
    public const int SHOWTASK_COUNT = 3;
    
    /// <summary>
    /// Keyed by terrain id; each set holds task ids whose completion tip has already been raised.
    /// </summary>
    private Dictionary<int, HashSet<int>> hasShownTipIDsDic = new Dictionary<int, HashSet<int>>();
    
    
    /// <summary>
    /// Stays -1 until InitTaskIds runs, so tip lookups before that use key -1.
    /// </summary>
    private int terrainId = -1;

    private bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ActivityTerrain);
    
    
    public override void InitCtrl()
    {
        // If either check fails, showTaskIDs stays null. CheckTask and Contains then treat the
        // controller as having no tasks, and GetCurrentTaskIds returns null.
        if (!IsSystemUnlock)
        {
            return;
        }
        
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return;
        }
        
        InitTaskIds();
    }

    public bool IsValidTaskID(int taskID)
    {
        return GameEntity.TaskCtrl.IsValidTaskID(taskID);
    }

    private int[] showTaskIDs;
    
    private void InitTaskIds()
    {
        terrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
        showTaskIDs = MainTaskCfgHelper.GetCurTaskIds(SHOWTASK_COUNT, terrainId);
        foreach (var taskId in showTaskIDs)
        {
            if (IsValidTaskID(taskId))
            {
                // Invalid ids keep their slot but get no statistics tracking.
                GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, MainTaskCfgHelper.GetTaskCommonInfo(taskId));
            }
        }
    }

    public IReadOnlyList<int> GetCurrentTaskIds()
    {
        return showTaskIDs;
    }

    private bool Contains(int taskID)
    {
        return showTaskIDs != null && Array.IndexOf(showTaskIDs, taskID) >= 0;
    }

    /// <summary>
    /// The finished task's slot takes the next open task after the highest shown one.
    /// </summary>
    private int SetNextTask(int taskID)
    {
        // The next task is computed from the full array before the slot is overwritten. The caller
        // must already have checked Contains, because the index is used directly.
        int nextTaskID = MainTaskCfgHelper.GetNextTask(showTaskIDs, terrainId);
        showTaskIDs[Array.IndexOf(showTaskIDs, taskID)] = nextTaskID;
        if (IsValidTaskID(nextTaskID))
        {
            GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, MainTaskCfgHelper.GetTaskCommonInfo(nextTaskID));
        }
        return nextTaskID;
    }
    

    public void GetTaskAwardAndClearTaskUselessData(int taskID, int mul = 1)
    {
        // Completed, unachievable or unshown tasks are left unchanged.
        if (GameEntity.DataCtrl.MainTask.IsTaskCompleted(taskID))
        {
            return;
        }
        
        if (!MainTaskCfgHelper.IsActTaskAchievable(taskID))
        {
            return;
        }

        if (!Contains(taskID))
            return;
        
        // The award also marks the task completed before its statistics and tip mark are cleared.
        // The event then carries both the claimed id and the id that replaced it.
        GetTaskAward(taskID, mul);
        ClearTaskStatisticDataAndTempData(taskID);
        var nextTaskId = SetNextTask(taskID);
        //触发完成任务事件
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("ActTask_AfterGetTaskAward", taskID, nextTaskId ));
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterGetTaskAward);
    }
    
    private void GetTaskAward(int taskID,int mul)
    {
        var cfg = MainTaskCfgHelper.GetTaskCfg(taskID, -1);
        // With no config, nothing is awarded and the task is not marked completed.
        if (cfg == null) return;
        GetTaskAwardProps(cfg, mul); 
        // 做任务完成数据缓存标记
        GameEntity.DataCtrl.MainTask.CompleteTask(taskID, -1);
    }
    
    private void GetTaskAwardProps(Data_Task cfg, int mul = 1 ,bool isPlayEffect = true)
    {
        var awardData = cfg.GetAwardData();
        // Reward effects start at the mouse position, converted to a world point on the UI canvas.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(GameEntity.UICtrl.UICanvasRectTransform, Input.mousePosition, GameEntity.UICtrl.UICamera, out var rewardCenter);

        foreach (var d in awardData)
        {
            // 埋点逻辑
            if (d.AwardPropID == (int)PropsIdEnum.Diamond )
            {
                // Tracked diamond counts include the multiplier: 50 diamonds with mul 2 logs 100.
                GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get15,d.AwardPropCount * mul);
            }
            var item = BaseRewardItem.CreateByPropDetail(d);
            item.RewardGet(isPlayEffect, mul, rewardCenter);
        }
    }

    void ClearTaskStatisticDataAndTempData(int  taskID)
    { 
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, MainTaskCfgHelper.GetTaskCommonInfo(taskID));
        RemoveShownTipId(taskID);
    }


    public void CheckTask(TaskEnum taskType)
    {
        if (!IsSystemUnlock)
        {
            return;
        }
        
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return;
        }

        if (showTaskIDs == null)
        {
            return;
        }

        // An exception ends the loop over the remaining tasks and is logged instead of
        // propagating.
        try
        {
            foreach (var taskID in showTaskIDs)
            {
                if (!MainTaskCfgHelper.ContainsTask(taskID))
                    continue;

                var cfg = MainTaskCfgHelper.GetTaskCfg(taskID, -1);
                //判断任务类型是否是传入需要的
                if (TaskCfgHelper.GetTaskTypeString(taskType) != cfg.TaskType)
                    continue;

                // Skips tasks already tipped, so the tip and status event happen once per task
                // until RemoveShownTipId runs on claim.
                if (ShownTipIdsContains(taskID))
                    continue;
                
                //任务可达成
                if (MainTaskCfgHelper.IsActTaskAchievable(taskID))
                {
                    ShowTaskCompletedTip(taskID);
                    NotifyUpdateUI(taskID);
                }
                else
                {
                    // A task that is not yet achievable only gets a progress event.
                    GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActTask_ProgressUpdate", taskID));
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    private void NotifyUpdateUI(int taskId)
    {
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActTask_StatusChange", taskId));
    }
    
    //清除任务的数据（不清：完成默认事件的标记）
    public void ClearTerrainData(int terrainId)
    {
        // Neither the shown-tip sets nor showTaskIDs are changed here. The parameter shadows the
        // terrainId field.
        GameEntity.DataCtrl.MainTask.ClearTerrainData(terrainId);
        GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TASK_SYSTEM);
    }
    
    /// <summary>
    /// A pending flag that stays set while the tip can't be shown, so a later
    /// TryShowTaskCompletedTip call can still show it.
    /// </summary>
    bool isTaskCompletedTipWantShow;
    public void TryShowTaskCompletedTip()
    {
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return;
        }

        // Waits while an upgrade window is open; the flag stays set.
        if (GameEntity.UICtrl.HasOpenWindow_Upgrade())
        {
            return;
        }
        
        if (!isTaskCompletedTipWantShow)
        {
            return;
        }
        isTaskCompletedTipWantShow = false;
        GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>().ShowTaskCompletedTip();
    }
    
    public void TaskCompletedTipWantShow()
    {
        isTaskCompletedTipWantShow = true;
        TryShowTaskCompletedTip();
    }

    private void ShowTaskCompletedTip(int taskID)
    {
        TaskCompletedTipWantShow();
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.Tip);
        AddShownTipId(taskID);
    }

    

    
    
    
    void AddShownTipId(int taskId)
    {
        // GetOrAdd creates an empty set the first time a terrain id is seen.
        hasShownTipIDsDic.GetOrAdd(terrainId).Add(taskId);
    }
    
    void RemoveShownTipId(int taskId)
    {
        var list = hasShownTipIDsDic.GetOrAdd(terrainId);
        if (list.Contains(taskId))
            list.Remove(taskId);
    }

    bool ShownTipIdsContains(int taskId)
    {
        return hasShownTipIDsDic.GetOrAdd(terrainId).Contains(taskId);
    }
}
