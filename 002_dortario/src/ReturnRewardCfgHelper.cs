/*
 * Holds the return event's configuration tables in static memory and answers lookups from them.
 * Init must run first: it keeps the first constant row, then fills the sign-in list, the task and
 * points-reward dictionaries keyed by ID, a day-to-task-ID index built from each task's BelongDay,
 * and the pack list. Nothing here ever clears the storage; it is only appended to, so every query
 * sees whatever Init loaded. Lookups for a missing task, points reward or day log an error and
 * return null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ReturnRewardCfgHelper
{
    private static List<Data_ReturnRewardPack> m_packCfgList = new List<Data_ReturnRewardPack>();

    private static List<Data_ReturnRewardSignIn> m_SignInDataList= new List<Data_ReturnRewardSignIn>();
    
    private static Dictionary<int, Data_ReturnReward_Task> taskDic = new Dictionary<int, Data_ReturnReward_Task>();
    
    private static Dictionary<int, List<int>> dayTaskIdDic = new Dictionary<int, List<int>>();
    
    private static Dictionary<int, Data_ReturnRewardPoints> rewardDic = new Dictionary<int, Data_ReturnRewardPoints>();

    public static Data_ReturnReward_Const Const;

    public static void Init(Data_ReturnReward_Const[] dataConst, Data_ReturnRewardSignIn[] signInDataArray,  Data_ReturnReward_Task[] dataTasks, Data_ReturnRewardPoints[] dataPoints,Data_ReturnRewardPack[] dataPackCfgs)
    {
        // Only the first row of the constant table is used; any further rows are ignored.
        Const = dataConst[0];
        InitSignInData(signInDataArray);
        InitTaskData(dataTasks, dataPoints);
        InitPackData(dataPackCfgs);
    }

    #region 回归礼包配置
    
    public static void InitPackData(Data_ReturnRewardPack[] dataPackCfgs)
    {
        m_packCfgList.AddRange(dataPackCfgs);
    }
    
    public static IReadOnlyList<Data_ReturnRewardPack> GetAllReturnPackCfgList()
    {
        return m_packCfgList;
    }

    /// <summary>
    /// Searches the pack list in load order and reads LimitNum from the first config whose Id
    /// matches.
    /// </summary>
    public static int GetPackLimitNum(int packId)
    {
        return m_packCfgList.FirstOrDefault(cfg => cfg.Id == packId).LimitNum;
    }
    
    /// <summary>
    /// Paytag is compared as an exact string, and the first matching pack in load order is
    /// returned.
    /// </summary>
    public static Data_ReturnRewardPack GetGiftCfgByPaytag(string paytag)
    {
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytag);
    }
    #endregion

    #region 登录奖励配置
    
    public static void InitSignInData(Data_ReturnRewardSignIn[] signInDataArray)
    {
        m_SignInDataList.AddRange(signInDataArray);
    }
    
    public static IReadOnlyList<Data_ReturnRewardSignIn> GetSignInDataList()
    {
        return m_SignInDataList;
    }
    
    /// <summary>
    /// Ids are 1-based: id 1 reads index 0, so id must lie between 1 and the list's count.
    /// </summary>
    public static Data_ReturnRewardSignIn GetSignInDataById(int id)
    {
        return m_SignInDataList[id - 1];
    }

    #endregion

    #region 回归任务配置
    
    /// <summary>
    /// Tasks and points rewards keep the first config seen for each ID; a repeat later in the array
    /// is skipped.
    /// </summary>
    public static void InitTaskData(Data_ReturnReward_Task[] dataTasks, Data_ReturnRewardPoints[] dataPoints)
    {
        var taskCount = dataTasks.Length;
        for (int i = 0; i < taskCount; i++)
        {
            var cfg = dataTasks[i];
            if (!taskDic.ContainsKey(cfg.ID))
            {
                taskDic.Add(cfg.ID,cfg);
            }
            // This append sits outside the duplicate check, so a repeated task ID is still listed
            // again under its BelongDay.
            dayTaskIdDic.GetOrAdd(cfg.BelongDay).Add(cfg.ID);
        }
        

        var rewardCount = dataPoints.Length;
        
        for (int i = 0; i < rewardCount; i++)
        {
            var cfg = dataPoints[i];
            if (!rewardDic.ContainsKey(cfg.Id))
            {
                rewardDic.Add(cfg.Id,cfg);
            }
        }
    }
    /// <summary>
    /// 获取当前回归活动的任务配置
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public static Data_ReturnReward_Task GetTaskCfg(int taskId)
    {
        if (taskDic.TryGetValue(taskId, out var cfg))
        {
            return cfg;
        }
        
        Debug.LogError($"获取回归任务配置错误！taskId:{taskId}");
        return null;
    }
    /// <summary>
    /// 根据天数获取当前回归活动的任务Id
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static List<int> GetTaskIdsByDay(int day)
    {
        if (dayTaskIdDic.TryGetValue(day, out var taskIdList))
        {
            // Returns a copy, so callers can change the list without altering the stored day
            // index.
            return taskIdList.ToList();
        }
        Debug.LogError($"回归任务不存在第{day}天的配置！");
        return null;
    }
    
    /// <summary>
    /// 获取当前回归活动的任务积分奖励配置
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public static Data_ReturnRewardPoints GetTaskPointsRewardCfg(int rewardId)
    {
        if (rewardDic.TryGetValue(rewardId, out var cfg))
        {
            return cfg;
        }
        
        Debug.LogError($"获取回归任务积分奖励错误！rewardId:{rewardId}");
        return null;
    }

    /// <summary>
    /// 根据天数获取积累所有任务Id
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public static List<int> GetAllTaskIdsByDay(int day)
    {
        // Concatenates days 1 through day in order; for day 3 the result is the IDs of day 1, then
        // day 2, then day 3.
        if (day <= 0) return null;
        List<int> taskIdsList= new List<int>();
        for (int i = 1; i <= day; i++)
        {
            taskIdsList.AddRange(GetTaskIdsByDay(i));
        }

        return taskIdsList;
    }

    /// <summary>
    /// 获取所有回归任务Id
    /// </summary>
    /// <returns></returns>
    public static List<int> GetAllTaskIds()
    {
        return taskDic.Keys.ToList();
    }

    public static List<Data_ReturnReward_Task> GetAllTaskCfgs()
    {
        return taskDic.Values.ToList();
    }
    
    public static List<int> GetAllPointsRewardIds()
    {
        return rewardDic.Keys.ToList();
    }

    /// <summary>
    /// 获取回归总天数
    /// </summary>
    /// <returns></returns>
    public static int GetTaskTotoalDay()
    {
        // Counts distinct BelongDay values rather than taking the highest one: tasks on days 1, 2
        // and 4 give 3.
        return dayTaskIdDic.Count;
    }
    
    /// <summary>
    /// 获取所有积分配置
    /// </summary>
    /// <returns></returns>
    public static List<Data_ReturnRewardPoints> GetPointsCfgs()
    {
        return rewardDic.Values.ToList();
    }

    /// <summary>
    /// 获取总积分
    /// </summary>
    /// <returns></returns>
    public static int GetTotalPoints()
    {
        // Uses NeedPoints of the last entry enumerated from rewardDic, so the total is that tier's
        // threshold, not a sum; Last throws when no points config was loaded.
        return rewardDic.Last().Value.NeedPoints;
    }
    #endregion
}
