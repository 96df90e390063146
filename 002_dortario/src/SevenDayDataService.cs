/*
 * Wraps the persisted SevenDayData record that SevenDayCtrl reads and writes: the event state, the
 * day counter, points, login and end timestamps, completed task IDs, claimed point reward IDs and
 * a once-only flag for the big-reward event. Timestamps are saved in UTC and returned as raw
 * Timestamp values, so callers convert them, as SevenDayCtrl does with ToLocalDateTime.
 */
using Google.Protobuf.Collections;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SevenDayDataService
{
    Dortario.PB.SevenDayData data;
    public SevenDayDataService(Dortario.PB.SevenDayData data)
    { 
        this.data = data;
    }

    /// <summary>
    ///七天乐状态
    /// </summary>
    public SevenDayStateEnum SevenDayState
    {
        get
        {
            // An int outside the enum is logged and read as Close, which SevenDayCtrl treats as
            // finished.
            if (Enum.IsDefined(typeof(SevenDayStateEnum), data.CurrentState))
            {
                return (SevenDayStateEnum)data.CurrentState;
            }
            Debug.LogError("未定义的枚举类型！");
            return SevenDayStateEnum.Close;
        }
        set
        {
            this.data.CurrentState = (int)value;
        }
    }

    /// <summary>
    /// 七天乐天数
    /// </summary>
    public void AddDay(int addDay)
    {
        data.CurrentDay += addDay;
        int value  = data.CurrentDay;
        int minValue = 1;
        int maxValue = 7;
        // Clamped to 1 through 7: 0 + 1 gives 1, and 6 + 3 gives 9, stored as 7.
        data.CurrentDay = Mathf.Clamp(value, minValue, maxValue);
    }

    /// <summary>
    /// 获取天数
    /// </summary>
    /// <returns></returns>
    public int GetDay()
    {
        return data.CurrentDay;
    }

    /// <summary>
    /// 增加积分
    /// </summary>
    public void AddPoints(int points)
    {
        // Non-positive amounts are ignored, so points only rise.
        if(points <= 0)
        {
            return;
        }
        data.PointsCount += points;
    }

    public int GetPoints()
    {
        return data.PointsCount;
    }

    /// <summary>
    /// 记录当前时间
    /// </summary>
    public void RecordLoginTime()
    {
        data.LastLoginTimeStamp = GameEntity.DateTime.Now.ToUniversalTime().ToTimeStramp();
    }

    /// <summary>
    /// 获取记录时间
    /// </summary>
    /// <returns></returns>
    public Timestamp GetLoginTime()
    {
        return data.LastLoginTimeStamp;
    }

    /// <summary>
    /// 记录结束时间
    /// </summary>
    public void RecordEndTime(int days)
    {
        // The end is the game clock's now plus the given days, converted to UTC.
        data.EndTimeStamp = GameEntity.DateTime.Now.AddDays(days).ToUniversalTime().ToTimeStramp();      
    }

    /// <summary>
    /// 获取结束时间
    /// </summary>
    /// <returns></returns>
    public Timestamp GetEndTime()
    {
        return data.EndTimeStamp;
    }

    //增加已经完成的任务ID
    public void AddInCompleteTasks(int taskId)
    {
        data.CompleteTasks.Add(taskId);
    }

    //判断任务是否完成
    public bool TaskIsComplete(int taskId)
    {
        return data.CompleteTasks.Contains(taskId);
    }

    /// <summary>
    /// 获取已完成的任务Id队列
    /// </summary>
    /// <returns></returns>
    public List<int> GetCompleteTaskIds()
    {
        // Returns a new list, so changes to it do not touch the stored IDs.
        return new List<int>( data.CompleteTasks.List);
    }

    //记录已完成的积分奖励
    public void AddInGetPointsRewardIds(int rewardId)
    {
        data.GetPointRewardIds.Add(rewardId);
    }

    /// <summary>
    /// 判断积分对应的奖励是否领取
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool RewardIsGet(int rewardId)
    {
        return data.GetPointRewardIds.Contains(rewardId);
    }

    /// <summary>
    /// 判断是否发送过能领取终极奖励事件了
    /// </summary>
    /// <returns></returns>
    public bool IsSendCanGetBigRewardEvent()
    {
        return data.IsSendCanGetBigReardEvent;
    }

    /// <summary>
    /// 发送能领取终极奖励事件
    /// </summary>
    /// <returns></returns>
    public void SendCanGetBigRewardEvent()
    {
        // Only ever set to true; SevenDayCtrl checks it so the big-reward event fires once.
        data.IsSendCanGetBigReardEvent = true;
    }
}
