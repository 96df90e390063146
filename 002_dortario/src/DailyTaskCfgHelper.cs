/*
 * Holds static lookup tables for daily tasks, daily point rewards and weekly point rewards, filled
 * from config arrays by Init and keyed by ID. The list getters return new lists copied from the
 * dictionaries, so callers can change them without touching the tables. Single lookups log an
 * error and return null for unknown IDs. Init never clears the tables, so calling it again only
 * adds IDs not seen before.
 */
using System.Collections.Generic;
using Dortario.Game;
using System.Linq;
using Dortario.PB;
using UnityEngine;

public static class DailyTaskCfgHelper
{
    public static Dictionary<int, Data_DailyTask> dailyTaskDic = new Dictionary<int, Data_DailyTask>();
    public static Dictionary<int, Data_DailyReward> dailyRewardDic = new Dictionary<int, Data_DailyReward>();
    public static Dictionary<int, Data_WeeklyReward> weeklyRewardDic = new Dictionary<int, Data_WeeklyReward>();

    public static void Init(Data_DailyTask[] tasks, Data_DailyReward[] dailyRewrads, Data_WeeklyReward[] weeklyRewards)
    {
        foreach (var item in tasks)
        {
            // For duplicate IDs the first entry wins; later ones are dropped without a log.
            if (!dailyTaskDic.ContainsKey(item.ID))
            {
                dailyTaskDic.Add(item.ID, item);
            }
        }

        foreach (var item in dailyRewrads)
        {
            if (!dailyRewardDic.ContainsKey(item.Id))
            {
                dailyRewardDic.Add(item.Id, item);
            }
        }

        foreach (var item in weeklyRewards)
        {
            if (!weeklyRewardDic.ContainsKey(item.Id))
            {
                weeklyRewardDic.Add(item.Id, item);
            }
        }
    }

    public static List<Data_DailyTask> GetAllTaskCfgs()
    {
        // Returns a new list each call; order follows the dictionary's enumeration.
        return dailyTaskDic.Values.ToList();
    }

    public static List<int> GetAllTaskIds()
    {
        return dailyTaskDic.Keys.ToList();
    }

    public static List<Data_DailyReward> GetAllDailyReward()
    {
        return dailyRewardDic.Values.ToList();
    }

    public static List<Data_WeeklyReward> GetAllWeeklyReward()
    {
        return weeklyRewardDic.Values.ToList();
    }

    public static Data_DailyTask GetDailyTaskCfg(int taskId)
    {

        if (dailyTaskDic.TryGetValue(taskId, out Data_DailyTask cfg))
        {
            return cfg;
        }
        else
        {
            // Callers get null for unknown IDs and must handle it.
            Debug.LogError(string.Format("不存在Id为:{0}的每日任务！", taskId));
            return null;
        }
    }

    public static Data_DailyReward GetDailyRewardCfg(int rewardId)
    {
        if (dailyRewardDic.TryGetValue(rewardId, out var cfg))
        {
            return cfg;
        }
        else
        {
            Debug.LogError(string.Format("不存在Id为:{0}的每日奖励！", rewardId));
            return null;
        }
    }

    public static List<Data_DailyReward> GetAllDailyRewardCfgs()
    {
        return dailyRewardDic.Values.ToList();
    }

    public static Data_WeeklyReward GetWeeklyRewardCfg(int rewardId)
    {
        if (weeklyRewardDic.TryGetValue(rewardId, out var cfg))
        {
            return cfg;
        }
        else
        {
            Debug.LogError(string.Format("不存在Id为:{0}的每周奖励！", rewardId));
            return null;
        }
    }

    public static List<Data_WeeklyReward> GetAllWeeklyRewardCfgs()
    {
        return weeklyRewardDic.Values.ToList();
    }
}
