/*
 * Wraps one NewYearData object and reads and writes its fields directly: the end-of-event reward
 * bank, lottery draws and claimed milestones, gift pack buy counts, pass data, and claimed task
 * ids. ClearData resets everything except the reward bank. The bank is cleared only through
 * ClearActivityEndRewardData, so it can outlive a wipe of the progress it was built from.
 */
using System.Collections.Generic;
using Dortario.PB;

public class NewYearDataService
{
    /// <summary>
    /// The object passed to the constructor; every setter and clear below mutates it in place.
    /// </summary>
    private readonly NewYearData data;

    public NewYearDataService(NewYearData data)
    {
        this.data = data;
    }

    /// <summary>
    /// The number of distinct reward ids in the bank.
    /// </summary>
    public int ActivityEndRewardCount => data.ActivityEndRewardMap.Count;

    public IEnumerable<int> GetAllActivityEndRewardId()
    {
        return data.ActivityEndRewardMap.Keys;
    }

    public int GetActivityEndRewardCount(int rewardId)
    {
        // An absent id reads as 0, so summing into a new id starts from zero.
        return data.ActivityEndRewardMap.GetValueOrDefault(rewardId);
    }

    public void SetActivityEndReward(int rewardId, int count)
    {
        // Overwrites the stored count; callers that add must read it first.
        data.ActivityEndRewardMap[rewardId] = count;
    }

    public void ClearActivityEndRewardData()
    {
        data.ActivityEndRewardMap.Clear();
    }

    /// <summary>
    /// Leaves ActivityEndRewardMap untouched.
    /// </summary>
    public void ClearData()
    {
        ClearPassData();
        ClearTaskData();
        ClearLotteryData();
        ClearPackData();
    }

    #region 抽奖相关

    /// <summary>
    /// 抽奖总次数
    /// </summary>
    public int TotalDrawTimes
    {
        get => data.TotalDrawTimes;
        set => data.TotalDrawTimes = value;
    }
    
    /// <summary>
    /// 已领取的的抽奖总次数
    /// </summary>
    public bool HasReceivedTotalReward(int rewardId)
    {
        return data.ReceivedTotalRewardSet.Contains(rewardId);
    }
    
    /// <summary>
    /// 增加已领取的的抽奖总次数
    /// </summary>
    public void AddReceivedTotalRewardId(int rewardId)
    {
        data.ReceivedTotalRewardSet.Add(rewardId);
    }
    
    private void ClearLotteryData()
    {
        data.TotalDrawTimes = 0;
        data.ReceivedTotalRewardSet.Clear();
    }

    #endregion

    #region 礼包相关

    /// <summary>
    /// 获取礼包购买总次数
    /// </summary>
    public int GetPackBuyCount(int packId)
    {
        // A pack that was never bought reads as 0.
        return data.GiftBuyCountMap.GetValueOrDefault(packId);
    }
    
    public void SetPackBuyCount(int packId, int count)
    {
        data.GiftBuyCountMap[packId] = count;
    }
    
    private void ClearPackData()
    {
        data.GiftBuyCountMap.Clear();
    }

    #endregion

    #region 通行证数据

    /// <summary>
    /// 是否购买了VIP
    /// </summary>
    public bool IsVip
    {
        get => data.PassData.IsVip;
        set => data.PassData.IsVip = value;
    }

    /// <summary>
    /// 通行证当前等级
    /// </summary>
    public int CurrentLevel
    {
        get => data.PassData.CurrentLevel;
        set => data.PassData.CurrentLevel = value;
    }
    
    /// <summary>
    /// 通行证累计经验
    /// </summary>
    public int AllExp
    {
        get => data.PassData.AllExp;
        set => data.PassData.AllExp = value;
    }

    /// <summary>
    /// 是否已经领取过普通奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool HasReceivedCommonReward(int rewardId)
    {
        return data.PassData.ReceivedCommonRewardIdSet.Contains(rewardId);
    }

    /// <summary>
    /// 增加已领取的普通奖励
    /// </summary>
    public void AddReceivedCommonRewardId(int rewardId)
    {
        data.PassData.ReceivedCommonRewardIdSet.Add(rewardId);
    }

    /// <summary>
    /// 是否已经领取过Vip奖励
    /// </summary>
    public bool HasReceivedVipReward(int rewardId)
    {
        return data.PassData.ReceivedVipRewardIdSet.Contains(rewardId);
    }

    /// <summary>
    /// 增加已领取的Vip奖励
    /// </summary>
    public void AddReceivedVipRewardId(int rewardId)
    {
        data.PassData.ReceivedVipRewardIdSet.Add(rewardId);
    }

    private void ClearPassData()
    {
        data.PassData.IsVip = false;
        // The level resets to 1, not 0, which matches the lowest pass level used elsewhere.
        data.PassData.CurrentLevel = 1;
        data.PassData.AllExp = 0;
        data.PassData.ReceivedCommonRewardIdSet.Clear();
        data.PassData.ReceivedVipRewardIdSet.Clear();
    }

    #endregion

    #region 任务数据

    public bool HasReceivedTaskReward(int taskId)
    {
        return data.ReceivedTaskIdSet.Contains(taskId);
    }
    
    /// <summary>
    /// 增加已领取的任务奖励
    /// </summary>
    public void AddReceivedTaskRewardId(int taskId)
    {
        data.ReceivedTaskIdSet.Add(taskId);
    }

    /// <summary>
    /// Public so a task reset can clear claimed tasks without touching pass, lottery or pack data.
    /// </summary>
    public void ClearTaskData()
    {
        data.ReceivedTaskIdSet.Clear();
    }

    #endregion
}
