/*
 * Indexes arena task configs by season, both as an ordered list and as a task-ID map, and answers
 * lookups and completion checks for them. Init checks each row's parameter count against its task
 * type from TaskCfgHelper before filing the row under its SeasonId. Every lookup that takes a
 * seasonId treats any negative value as the current season read from GameEntity.Arena.
 * IsTaskAchievable combines these lookups with the player's task state from GameEntity to decide
 * whether a reward can be claimed.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public static class ArenaTaskCfgHelper
{
    /// <summary>
    /// Tag passed to GetProgress so that arena task progress is evaluated as an arena-task system.
    /// </summary>
    public static readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ArenaTask;

    /// <summary>
    /// 赛季Id -> (任务Id -> 任务配置)
    /// </summary>
    private static Dictionary<int, Dictionary<int, Data_Arena_Task>> m_TaskDic = new();

    /// <summary>
    /// 赛季id -> 任务配置列表
    /// </summary>
    private static Dictionary<int, List<Data_Arena_Task>> m_TaskListDic = new ();

    public static void Init(Data_Arena_Task[] taskCfg)
    {
        foreach (var cfg in taskCfg)
        {
            var taskTypeCfg = TaskCfgHelper.GetTaskTypeCfg(cfg.TaskType);
            // A missing task type returns from Init, so this row and every row after it stay
            // unindexed. A parameter-count mismatch below does the same after logging the task ID.
            if (taskTypeCfg == null)
            {
                return;
            }

            if (cfg.TaskParams.Length != taskTypeCfg.ParamCount)
            {
                Debug.LogError($"任务 {cfg.ID} 的参数数量不对！");
                return;
            }
            // 获取任务配置表的赛季Id
            var configId = cfg.SeasonId;
            if (!m_TaskListDic.ContainsKey(configId))
            {
                m_TaskListDic.Add(configId, new List<Data_Arena_Task>(200));
            }
            m_TaskListDic[configId].Add(cfg);
            if (!m_TaskDic.ContainsKey(configId))
            {
                m_TaskDic.Add(configId, new Dictionary<int,Data_Arena_Task>());
            }

            // Add throws if one task ID appears twice within a season; the same ID under different
            // seasons is accepted.
            m_TaskDic[configId].Add(cfg.ID, cfg);
        }
    }

    /// <summary>
    /// 获取竞技场每日任务
    /// </summary>
    public static List<Data_Arena_Task> GetArenaDailyTaskList(int seasonId = -1)
    {
        if (seasonId < 0)
        {
            // Negative input, including the default of -1, means the current season.
            seasonId = GameEntity.Arena.ArenaSeasonId;
        }
        if (!m_TaskListDic.TryGetValue(seasonId, out var configList))
        {
            Debug.LogError($"不存在赛季{seasonId}的竞技场配置");
            return null;
        }
        // The cached list itself is returned, so a caller that modifies it changes the season's
        // stored tasks.
        return configList;
    }

    /// <summary>
    /// 获取任务配置
    /// </summary>
    public static Data_Arena_Task GetTaskCfg(int taskId, int seasonId = -1)
    {
        if (seasonId < 0)
        {
            seasonId = GameEntity.Arena.ArenaSeasonId;
        }
        // Both the season and the task ID must be present; otherwise the task ID is logged and
        // null is returned.
        if (m_TaskDic.ContainsKey(seasonId) && m_TaskDic[seasonId].ContainsKey(taskId))
        {
            return m_TaskDic[seasonId][taskId];
        }
        Debug.LogError("cannot find arena taskid:" + taskId);
        return null;
    }

    /// <summary>
    /// 获取指定赛季(默认当前赛季)任务配置表
    /// </summary>
    public static List<int> GetTaskIdsInSeason(int seasonId = -1)
    {
        if (seasonId < 0)
        {
            seasonId = GameEntity.Arena.ArenaSeasonId;
        }
        if (m_TaskDic.ContainsKey(seasonId))
        {
            // The keys are copied into a fresh list. An unknown season is logged and gives an
            // empty list, never null.
            return m_TaskDic[seasonId].Keys.ToList();
        }
        Debug.LogError($"竞技场表里没有赛季{seasonId}的任务");
        return new List<int>();
    }

    /// <summary>
    /// 任务是否在活动配置表中
    /// </summary>
    public static bool ContainsTask(int seasonId, int taskID)
    {
        // TryGetValue leaves tasksOfSeason null when the season is unknown, and this path logs
        // nothing.
        m_TaskDic.TryGetValue(seasonId, out var tasksOfSeason);
        if (tasksOfSeason == null)
        {
            return false;
        }
        return tasksOfSeason.ContainsKey(taskID);
    }

    /// <summary>
    /// 任务是否在当前赛季配置表中
    /// </summary>
    public static bool ContainsTask(int taskID)
    {
        return ContainsTask(GameEntity.Arena.ArenaSeasonId, taskID);
    }

    /// <summary>
    /// 获取系统任务通用信息
    /// </summary>
    public static TaskCommonInfo GetTaskCommonInfo(int taskID, int seasonId = -1)
    {
        var cfg = GetTaskCfg(taskID, seasonId);
        // GetTaskCfg has already logged a miss; the caller then gets a placeholder with ID -1, an
        // empty type and null parameters.
        return cfg == null ? new TaskCommonInfo(-1, "", null) : new TaskCommonInfo(taskID, cfg.TaskType, cfg.TaskParams);
    }

    /// <summary>
    /// 是否达成 (符合完成条件 && 还未领奖)
    /// </summary>
    public static bool IsTaskAchievable(int taskID)
    {
        // The checks run in order: valid ID, present in the current season, not yet completed,
        // then progress. Because ContainsTask passed, GetTaskCfg finds the config, and GetProgress
        // is never called on null.
        if (!GameEntity.ArenaTask.IsValidTaskID(taskID)) return false;
        if (!ContainsTask(taskID)) return false;
        var finished = GameEntity.DataCtrl.ArenaTask.IsTaskCompleted(taskID);
        if (finished) return false;

        return GetTaskCfg(taskID).GetProgress(TASK_SYSTEM).isComplete;
    }
}
