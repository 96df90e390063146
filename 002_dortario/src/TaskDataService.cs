/*
 * Keeps per-task progress counters and the list of claimed battle pass task rewards inside a
 * shared TaskData record. Each counter lives in a list under a statistic key, and a separate
 * per-system id set records which task ids have a counter. Add and remove keep the key lists and
 * the id set in step. Value changes reach every matching counter under a key, and lookups check
 * the id set before scanning. TaskProgressData clamps a current value to its target for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public struct TaskProgressData
{
    public TaskEnum taskType;
    public double curValue;
    public double targetValue;
    public bool isComplete;

    /// <summary>
    /// Clamps to the target, so cur 150 with target 100 reads as 100.
    /// </summary>
    public double CurValue => curValue > targetValue ? targetValue : curValue;

    public float Percent()
    {
        // A zero target counts as fully done (1); otherwise the clamped ratio, e.g. 40/100 gives
        // 0.4 and 150/100 gives 1.0.
        return (float)(targetValue == 0 ? 1 : (CurValue * 1.0 / targetValue));
    }
    
    public string ProgressString()
    {
        string target = UnitUtils.ConvertCurrencyFormatDynamic(targetValue, false, true);
        string cur = UnitUtils.ConvertCurrencyFormatDynamic(CurValue, false, false);
        // Once the raw value passes the target, both sides show the target's text, formatted with
        // the target's flags.
        return  ((curValue > targetValue ? target : cur) + "/" + target);
    }
}

public class TaskDataService
{
    /// <summary>
    /// Owned by the caller. Every method here reads and writes this record directly, with no copy.
    /// </summary>
    private TaskData data;

    public TaskDataService(TaskData d)
    {
        data = d;
    }

    private MapField<string, StatisticTaskDataList> statisticTaskDatas => data.StatisticTaskData;
    private MapField<int, HashSetInt> statisticTaskIds => data.StatisticTaskIdDic;


    public void AddStatisticTask(TaskSystemEnum sysType, string statisticKeyID, TaskCommonInfo taskInfo)
    {
        // A task already registered for this system may sit under a different key. It is moved
        // only if a copy is found under another key; otherwise the call stops here.
        if (StatisticTaskContains(sysType, taskInfo.taskID))
        {
            if (!ExistOldStatisticKey(sysType, statisticKeyID, taskInfo.taskID, out string oldStatisticKeyID, out int index))
            {
                return;
            }
            statisticTaskDatas[oldStatisticKeyID].List.RemoveAt(index);
            statisticTaskIds.GetOrAdd((int)sysType).Remove(taskInfo.taskID);
        }
        if (!statisticTaskDatas.ContainsKey(statisticKeyID))
        {
            statisticTaskDatas.Add(statisticKeyID, new StatisticTaskDataList());
        }
        int targetTaskID = taskInfo.taskID;
        // Guards against a duplicate entry for the same task and system under this key.
        if (statisticTaskDatas[statisticKeyID].List.FindIndex2(e => e.TaskID == targetTaskID && e.SysType == sysType) < 0)
        {
            var taskTypeCfg = TaskCfgHelper.GetTaskTypeCfg(taskInfo.taskType);
            // Whether the counter responds to gains or losses comes from the task type config.
            StatisticTaskData data = new StatisticTaskData(sysType, targetTaskID, taskTypeCfg.IsGain);
            statisticTaskDatas[statisticKeyID].List.Add(data);
            statisticTaskIds.GetOrAdd((int)sysType).Add(targetTaskID);
        }
    }

    public void RemoveStatisticTask(TaskSystemEnum sysType, string statisticKeyID, int taskID)
    {
        // Nothing is removed unless the id set already lists the task for this system.
        if (!StatisticTaskContains(sysType, taskID)) return;
        var map = statisticTaskDatas;
        if (map.ContainsKey(statisticKeyID))
        {
            var idx = map[statisticKeyID].List.FindIndex2(e => e.SysType == sysType && e.TaskID == taskID);
            if (idx >= 0)
            {
                map[statisticKeyID].List.RemoveAt(idx);
                statisticTaskIds.GetOrAdd((int)sysType).Remove(taskID);
            }
        }
    }
    
    public void RemoveAllStatisticTaskByTaskSystem(TaskSystemEnum sysTypeEnum)
    {
        int sysType = (int)sysTypeEnum;
        if (!statisticTaskIds.TryGetValue(sysType, out var t) || (t.List.Count()) == 0) return;
        // Pairs are gathered first, because RemoveStatisticTask edits these lists and cannot run
        // while they are being enumerated.
        List<(string, int)> statisticTaskIndexList = new List<(string, int)>();        
        foreach (var kv in statisticTaskDatas)
        {
            string statisticKeyID = kv.Key;
            foreach (var m in kv.Value.List)
            {
                if (m.SysType == sysTypeEnum) statisticTaskIndexList.Add((statisticKeyID, m.TaskID));
            }
        }
        statisticTaskIndexList.ForEach(kv => RemoveStatisticTask(sysTypeEnum, kv.Item1, kv.Item2));
        // Drops the whole id set for the system after the per-entry removals.
        statisticTaskIds.Remove(sysType);
    }

    //请保持统一的数值变化
    public void StatisticTaskDataChange(string statisticKeyID, bool isGain, double count)
    {
        // An unknown key or a null list makes the call do nothing.
        if (statisticTaskDatas.TryGetValue(statisticKeyID, out var val) && val != null)
        {
            var dataList = val.List;
            for (int i = 0; i < dataList.Count; i++)
            {
                var m = dataList[i];
                // Only counters whose system allows changes and whose gain flag matches isGain are
                // moved by count.
                if (TaskCfgHelper.IsStatisticDataCanChange(m.SysType) && m.IsGain == isGain)
                    m.Count += count;
            }
        }
    }

    public double GetStatisticTaskDataCount(int taskID, TaskSystemEnum sysType)
    {
        // Unregistered tasks read as 0 with no scan.
        if (!StatisticTaskContains(sysType, taskID))
            return 0;
        foreach (var v2 in statisticTaskDatas.Values)
        {
            var dataList = v2.List;
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].TaskID == taskID && dataList[i].SysType == sysType)
                    return dataList[i].Count;
            }
        }
        // Reached when the id set lists the task but no key holds its counter.
        Debug.LogError($"Cannot Find Statistic Data [{sysType}] task id [{taskID}]");
        return 0d;
    }

    public bool StatisticTaskContains(TaskSystemEnum systemEnum, int taskId)
    {
        return statisticTaskIds.GetOrAdd((int)systemEnum).Contains(taskId);
    }

    private bool ExistOldStatisticKey(TaskSystemEnum sysType, string statisticKeyID, int taskID, out string oldStatisticKeyID, out int index)
    {
        oldStatisticKeyID = string.Empty;
        index = 0;
        foreach (var kv in statisticTaskDatas)
        {
            var thisID = kv.Key;
            // The target key itself is skipped, so only a copy under another key counts. The first
            // match found is returned.
            if (thisID.Equals(statisticKeyID)) continue;
            int taskIndex = kv.Value.List.FindIndex2(e => e.SysType == sysType && e.TaskID == taskID);
            if (taskIndex >= 0)
            {
                oldStatisticKeyID = thisID;
                index = taskIndex;
                return true;
            }
        }
        return false;
    }
    
    public bool IsAlreadyGetBattlePassTaskReward(int taskID)
    {
        return data.BattlePassTaskAlreadyGetIdList.Contains(taskID);
    }

    public void AddIsGetBattlePassTaskId(int taskID)
    {
        if (IsAlreadyGetBattlePassTaskReward(taskID)) return;
        // The check above keeps each id in the claimed list at most once.
        data.BattlePassTaskAlreadyGetIdList.Add(taskID);
    }
    
    public void ResetIsGetBattlePassTaskId(int taskID)
    {
        if (data.BattlePassTaskAlreadyGetIdList.Contains(taskID))
        {
            data.BattlePassTaskAlreadyGetIdList.Remove(taskID);
        }
    }

    public void ClearBattlePassTaskIds()
    {
        data.BattlePassTaskAlreadyGetIdList.Clear();
    }
}
