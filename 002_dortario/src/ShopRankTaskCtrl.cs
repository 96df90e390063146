/*
 * Drives the shop-rank task list defined in blueprint config. When the Blueprint system is
 * unlocked, InitCtrl loads the current task ids, registers a statistic task for each with TaskCtrl
 * and raises a refresh event. CheckTask scans those ids for a task type and either shows a
 * one-time completion tip and status event or raises a progress event. Claiming an award grants
 * the props, marks the task completed, drops its statistic registration and tip record, then
 * raises an after-award event. hasShownTipIDs is the state shared between CheckTask and the claim
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using Random = UnityEngine.Random;

public class ShopRankTaskCtrl : BaseCtrl
{
    public readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ShopRankTask;
    /// <summary>
    /// Stays null until InitTaskIds runs, so GetCurrentTaskIds can return null while the system is
    /// locked.
    /// </summary>
    IReadOnlyList<int> showTaskIDs;
    /// <summary>
    /// Once a task id is in this set, CheckTask skips that task entirely, both the tip and the
    /// progress event, until claiming removes it.
    /// </summary>
    HashSet<int> hasShownTipIDs = new HashSet<int>();
    /// <summary>
    /// Evaluated on every read, not cached.
    /// </summary>
    bool IsSystemUnlock => GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint);
    
    public override void InitCtrl()
    {
        if (!IsSystemUnlock)
        {
            return;
        }

        InitTaskIds();
    }

    public bool IsValidTaskID(int taskID)
    {
        return GameEntity.TaskCtrl.IsValidTaskID(taskID);
    }

    void InitTaskIds()
    {
        showTaskIDs = BlueprintCfgHelper.GetCurShopRankTaskIds();
        foreach (var id in showTaskIDs)
        {
            GameEntity.TaskCtrl.AddStatisticTask(TASK_SYSTEM, BlueprintCfgHelper.GetTaskCommonInfo(id));
        }

        GameEntity.EventCtrl.TriggerEvent("ShopRankTask_Refresh");
    }

    public IReadOnlyList<int> GetCurrentTaskIds()
    {
        return showTaskIDs;
    }

    /// <summary>
    /// Claims only a task that is not already completed, is achievable and is in the current list;
    /// mul multiplies every award amount.
    /// </summary>
    public void GetTaskAwardAndClearTaskUselessData(int taskID, int mul = 1)
    {
        if (GameEntity.DataCtrl.Blueprint.IsTaskCompleted(taskID))
        {
            return;
        }
        
        if (!BlueprintCfgHelper.IsTaskAchievable(taskID))
        {
            return;
        }

        if (!showTaskIDs.Contains(taskID))
        {
            return;
        }
        
        GetTaskAward(taskID, mul);
        // Runs after the award so the completed task stops being counted and could be tipped again
        // if it reappeared.
        ClearTaskStatisticDataAndTempData(taskID);

        var args = EventArgsPool.Args1("ShopRankTask_AfterGetTaskAward", taskID);
        GameEntity.EventCtrl.TriggerEvent(args);
    }

    private void GetTaskAward(int taskID, int mul)
    {
        var cfg = BlueprintCfgHelper.GetShopRankTaskCfg(taskID);
        
        if (cfg == null)
        {
            return;
        }

        GetTaskAwardProps(cfg, mul);

        GameEntity.DataCtrl.Blueprint.CompleteTask(taskID);
    }

    private void GetTaskAwardProps(Data_Task cfg, int mul = 1, bool isPlayEffect = true)
    {
        // The mouse screen point is converted to a world point on the UI canvas and used as the
        // origin of the reward effects.
        BasePropDetail[] awardDetails = cfg.GetAwardData();
        Vector3 position;
        RectTransformUtility.ScreenPointToWorldPointInRectangle(GameEntity.UICtrl.UICanvasRectTransform,
            Input.mousePosition, GameEntity.UICtrl.UICamera, out position);
        foreach (var propDetail in awardDetails)
        {
            // Prop id 2 also sends a tracking event with count times mul, e.g. 50 × 2 = 100.
            if (propDetail.AwardPropID == 2)
            {
                GameEntity.EventTrackCtrl.Event_gem_get(ETGetDiamondType.gem_get15, propDetail.AwardPropCount * mul);
            }
                
            var item = BaseRewardItem.CreateByPropDetail(propDetail);
            item.RewardGet(isPlayEffect, mul, position);
        }
    }

    /// <summary>
    /// 清除任务统计数据和临时数据
    /// </summary>
    /// <param name="taskID"></param>
    void ClearTaskStatisticDataAndTempData(int taskID)
    {
        GameEntity.TaskCtrl.RemoveStatisticTask(TASK_SYSTEM, BlueprintCfgHelper.GetTaskCommonInfo(taskID));
        RemoveShownTipId(taskID);
    }
    
    public void CheckTask(TaskEnum taskType)
    {
        if (!IsSystemUnlock)
        {
            return;
        }
        
        if (showTaskIDs == null)
        {
            return;
        }
        // An exception is logged and ends the loop, so the remaining task ids are not checked in
        // that call.
        try
        {
            foreach (var taskID in showTaskIDs)
            {
                // Ids missing from config are skipped, so the lookup below has an entry to read.
                if (!BlueprintCfgHelper.ContainsTask(taskID))
                {
                    continue;
                }

                var cfg = BlueprintCfgHelper.GetShopRankTaskCfg(taskID);
                // Task types are matched by the enum member's name against the config's TaskType
                // string.
                if (taskType.ToString() == cfg.TaskType && !ShownTipIdsContains(taskID))
                {
                    if (BlueprintCfgHelper.IsTaskAchievable(taskID))
                    {
                        ShowTaskCompletedTip(taskID); //弹提示
                        NotifyUpdateUI(taskID); //UI显示已完成
                    }
                    else
                    {
                        var args = EventArgsPool.Args1("ShopRankTask_ProgressUpdate", taskID);
                        GameEntity.EventCtrl.TriggerEvent(args);
                    }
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
        var args = EventArgsPool.Args1("ShopRankTask_StatusChange", taskId);
        GameEntity.EventCtrl.TriggerEvent(args);
    }

    /// <summary>
    /// Clears stored completion and statistic data only; showTaskIDs and hasShownTipIDs keep their
    /// contents.
    /// </summary>
    public void ClearTaskData()
    {
        GameEntity.DataCtrl.Blueprint.ClearCompletedTasks();

        GameEntity.DataCtrl.Task.RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum.ShopRankTask);
    }

    private void ShowTaskCompletedTip(int taskID)
    {
        GameEntity.TipCtrl.Tip("Common_121");
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.Tip);
        AddShownTipId(taskID);
    }
    
    private void AddShownTipId(int taskId)
    {
        hasShownTipIDs.Add(taskId);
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
        return hasShownTipIDs.Contains(taskId);
    }
}
