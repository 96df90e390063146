/*
 * Wraps the persisted ReturnRewardData record with typed reads and writes: the reward state, login
 * and end times, gift purchase counts, sign-in progress, the task day, task points, and the sets
 * of finished tasks and claimed point rewards. Every member reads or writes the same data object
 * passed to the constructor, so changes land directly in that record. Times are stored as UTC
 * timestamps and handed back as local DateTime values. ResetData clears task, sign-in and purchase
 * progress but leaves the state and both timestamps as they are.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ReturnRewardDataService
{
    /// <summary>
    /// Every member dereferences this record directly, so it must be set before any member is used.
    /// </summary>
    private Dortario.PB.ReturnRewardData data;
    public ReturnRewardDataService(Dortario.PB.ReturnRewardData data)
    {
        this.data = data;
    }

    /// <summary>
    ///回流礼包状态
    /// </summary>
    public ReturnRewardStateEnum ReturnRewardState
    {
        get
        {
            // The stored value is a raw int, so an unknown number is logged and reported as Close
            // instead of being cast to an undefined enum value.
            if (Enum.IsDefined(typeof(ReturnRewardStateEnum), data.CurrentState))
            {
                return (ReturnRewardStateEnum)data.CurrentState;
            }
            Debug.LogError("未定义的枚举类型！");
            return ReturnRewardStateEnum.Close;
        }
        set
        {
            this.data.CurrentState = (int)value;
        }
    }

    /// <summary>
    /// 记录当前时间
    /// </summary>
    public void RecordLoginTime()
    {
        // Stores the game clock's current time in UTC; GetLoginTime converts it back to local
        // time.
        data.LastLoginTimestamp = GameEntity.DateTime.Now.ToUniversalTime().ToTimeStramp();
    }

    /// <summary>
    /// 获取记录时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetLoginTime()
    {
        return data.LastLoginTimestamp.ToLocalDateTime();
    }


    /// <summary>
    /// 记录结束时间
    /// </summary>
    public void RecordEndTime(int days)
    {
        // The end time is the game clock's now plus the given days, e.g. days = 7 gives exactly
        // one week after this call, stored in UTC.
        data.EndTimestamp = GameEntity.DateTime.Now.AddDays(days).ToUniversalTime().ToTimeStramp();      
    }

    /// <summary>
    /// 获取结束时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetEndTime()
    {
        return data.EndTimestamp.ToLocalDateTime();
    }


    public void ResetData()
    {
        // CurrentTaskDay goes to 0, below the minimum of 1 that AddTaskDay enforces, so it reads 0
        // until the next AddTaskDay.
        data.CurrentTaskDay = 0;
        data.TaskPointsCount = 0;
        data.CompleteTaskIds.Clear();
        data.GetTaskPointRewardIds.Clear();

        data.SignInDaysCount = 0;
        data.ReceivedMap.Clear();

        data.GiftBuyCountMap.Clear();
    }

    public int GetPackBuyCount(int packId)
    {
        // Packs never bought have no entry and count as 0.
        if (data.GiftBuyCountMap.TryGetValue(packId, out var count))
        {
            return count;
        }
        return 0;
    }

    public void AddGiftBuyCount(int packId,int addCount = 1)
    {
        // The first purchase creates the entry with addCount and later ones add to it, e.g. two
        // calls with the default leave 2.
        if (!data.GiftBuyCountMap.ContainsKey(packId))
        {
            data.GiftBuyCountMap.Add(packId,addCount);
        }
        else
        {
            data.GiftBuyCountMap[packId] += addCount;
        }
    }

    public void ResetFreePackBuyCount()
    {
        var packCfg =  ReturnRewardCfgHelper.GetGiftCfgByPaytag("ws_return_freepack_1");
        // The indexer sets or creates the entry, so the free pack's count becomes 0 whether or not
        // it was bought before.
        data.GiftBuyCountMap[packCfg.Id] = 0;
    }

    /// <summary>
    /// 签到天数
    /// </summary>
    public int SignInDaysCount
    {
        get
        {
            return this.data.SignInDaysCount;
        }
        set
        {
            data.SignInDaysCount = value;
        }
    }

    /// <summary>
    /// 获取签到状态
    /// </summary>
    /// <returns></returns>
    public bool GetReceiveState(int id)
    {
        // Ids with no entry read as false.
        return data.ReceivedMap.GetValueOrDefault(id);
    }

    //设置签到相关的状态
    public void SetReceiveState(int id,bool value)
    {
        data.ReceivedMap.Add(id, value);
    }

    /// <summary>
    /// 加油站天数
    /// </summary>
    public void AddTaskDay(int addDay)
    {
        data.CurrentTaskDay += addDay;
        int value  = data.CurrentTaskDay;
        int minValue = 1;
        int maxValue = ReturnRewardCfgHelper.GetTaskTotoalDay();
        // The sum is clamped to 1 through the configured total days, e.g. with 7 total days, 6 + 3
        // gives 9 and is stored as 7, and 0 + 0 is raised to 1.
        data.CurrentTaskDay = Mathf.Clamp(value, minValue, maxValue);
    }

    /// <summary>
    /// 获取天数
    /// </summary>
    /// <returns></returns>
    public int GetTaskDay()
    {
        return data.CurrentTaskDay;
    }

    /// <summary>
    /// 增加积分
    /// </summary>
    public void AddPoints(int points)
    {
        // Zero or negative amounts are ignored, so the total never drops through this method.
        if(points <= 0)
        {
            return;
        }
        data.TaskPointsCount += points;
    }

    public int GetPoints()
    {
        return data.TaskPointsCount;
    }

    //增加完成的任务ID
    public void AddInCompleteTasks(int taskId)
    {
        data.CompleteTaskIds.Add(taskId);
    }

    //判断任务是否完成
    public bool TaskIsComplete(int taskId)
    {
        return data.CompleteTaskIds.Contains(taskId);
    }

    //记录已完成的积分奖励
    public void AddInGetTaskPointsRewardIds(int rewardId)
    {
        data.GetTaskPointRewardIds.Add(rewardId);
    }

    /// <summary>
    /// 任务积分对应的奖励是否领取
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool TaskPointsRewardIsGet(int rewardId)
    {
        return data.GetTaskPointRewardIds.Contains(rewardId);
    }

}
