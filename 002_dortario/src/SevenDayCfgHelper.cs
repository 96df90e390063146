/*
 * Holds the seven-day task and point-reward configs in static lookup tables filled by Init, plus
 * an index from day number to that day's task IDs. The getters look up by ID or day, log an error
 * and return null when nothing matches, and hand out copied lists so callers cannot change the
 * tables. Before Init runs the tables are empty, so every lookup fails.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SevenDayCfgHelper
{
    static Dictionary<int, Data_SevenDayTask> sevenDayTaskDic = new Dictionary<int, Data_SevenDayTask>();
    /// <summary>
    ///  key 天数， value 任务列表
    /// </summary>
    static Dictionary<int, List<int>> dayTaskIdDic = new Dictionary<int, List<int>>();
    static Dictionary<int, Data_SevenDayPointsReward> sevenDayRewardDic = new Dictionary<int, Data_SevenDayPointsReward>();


    /// <summary>
    /// The tables are not cleared here, so a second call keeps earlier entries. A repeated task ID
    /// keeps its first config but is still appended to its day's list.
    /// </summary>
    public static void Init(Data_SevenDayTask[] tasks, Data_SevenDayPointsReward[] rewards)
    {
        foreach(var item in tasks)
        {
            if(!sevenDayTaskDic.ContainsKey(item.ID))
            {
                sevenDayTaskDic.Add(item.ID, item);
            }
            //处理天数与任务列表的关系
            var day = item.BelongDay;
            dayTaskIdDic.GetOrAdd(day).Add(item.ID);
        }
        foreach(var item in rewards)
        {
            if (!sevenDayRewardDic.ContainsKey(item.Id))
            {
                sevenDayRewardDic.Add(item.Id, item);
            }
        }
    }

    /// <summary>
    /// 获取七天乐任务配置
    /// </summary>
    /// <returns></returns>
    public static Data_SevenDayTask GetSevenDayTaskCfg(int taskId)
    {
        if(sevenDayTaskDic.TryGetValue(taskId,out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"七天乐不存在任务Id：{taskId}的配置！");
        return null;
    }

    /// <summary>
    /// 通过天数获取任务id列表
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static List<int> GetTaskIdsByDay(int day)
    {
        if(dayTaskIdDic.TryGetValue(day,out var list))
        {
            // Returns a copy so callers can add to it, as GetAllTaskIdsByDay does, without
            // changing the stored day list.
            return list.ToList();
        }
        Debug.LogError($"七天乐不存在第{day}天的任务配置！");
        return null;
    }

    /// <summary>
    /// 获取七天乐积分奖励配置
    /// </summary>
    /// <returns></returns>
    public static Data_SevenDayPointsReward GetSevenDayPointRewardCfg(int rewardId)
    {
        if (sevenDayRewardDic.TryGetValue(rewardId, out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"七天乐不存在奖励Id：{rewardId}的配置！");
        return null;
    }


    /// <summary>
    /// 获取某一天之前的任务列表
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static List<int> GetAllTaskIdsByDay(int day)
    {
        // Day 0 or less gives null; otherwise days 1 through day are joined in order, e.g. day = 3
        // gives day 1's IDs, then day 2's, then day 3's.
        if(day <= 0)
        {
            return null;
        }
        List<int> allTaskIds = new List<int>();
        for (int i = 1; i <= day; i++) 
        {
           allTaskIds.AddRange( GetTaskIdsByDay(i));
        }
        return allTaskIds;
    }

    /// <summary>
    /// 获取所有的任务Id列表
    /// </summary>
    /// <returns></returns>
    public static List<int> GetAllTaskIds()
    {
        // A fresh list of every task ID across all days.
        return sevenDayTaskDic.Keys.ToList();
    }


    /// <summary>
    /// 获取所有的积分奖励Id列表
    /// </summary>
    /// <returns></returns>
    public static List<int> GetAllPointsRewardIds()
    {
        return sevenDayRewardDic.Keys.ToList();
    }

    /// <summary>
    /// 获取积分奖励配置列表
    /// </summary>
    /// <returns></returns>
    public static List<Data_SevenDayPointsReward> GetAllPointsRewardCfgs()
    {
        return sevenDayRewardDic.Values.ToList();
    }


    public static int GetBigRewardId()
    {
        var ids = GetAllPointsRewardIds();
        if (ids == null || ids.Count <= 0)
        {
            return -1;
        }
        // The last ID in the key list is taken as the final big reward; -1 means no rewards are
        // loaded.
        return ids[ids.Count - 1];
    }

}
