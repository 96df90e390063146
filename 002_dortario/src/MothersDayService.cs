/*
 * Wraps one MothersDayData object with named getters, setters and per-feature resets for reward
 * totals, draw progress, pack purchases, pass progress and task claims. Every member reads or
 * writes that object directly, so changes are visible to anything else holding it, and the service
 * keeps no state of its own. Each Clear method resets only its own feature, so a full reset needs
 * all of them.
 */
using System.Collections.Generic;
using Dortario.PB;

public class MothersDayService
{
    private readonly MothersDayData data;

    public MothersDayService(MothersDayData data)
    {
        this.data = data;
    }

    public int CurrentSeasonId
    {
        get => data.CurrentSeasonId;
        set => data.CurrentSeasonId = value;
    }

    public int GetTotalRewardIdCount()
    {
        return data.TotalRewardMap.Count;
    }

    public IEnumerable<int> GetAllTotalRewardId()
    {
        // Returns the map's live key view, not a copy.
        return data.TotalRewardMap.Keys;
    }

    public int GetTotalRewardCountById(int rewardId)
    {
        // An id that was never set reads as 0 rather than throwing.
        return data.TotalRewardMap.GetValueOrDefault(rewardId);
    }

    public void SetTotalReward(int rewardId, int count)
    {
        // Overwrites the stored count instead of adding to it, so callers pass the new total.
        data.TotalRewardMap[rewardId] = count;
    }

    public void ClearTotalRewardData()
    {
        data.TotalRewardMap.Clear();
    }

    /// <summary>
    /// 当前抽取次数
    /// </summary>
    public int DrawCount
    {
        get => data.DrawCount;
        set => data.DrawCount = value;
    }

    /// <summary>
    /// 是否已领取奖励
    /// </summary>
    public bool HasClaimedDrawReward(int rewardId)
    {
        return data.ClaimedDrawRewardIdSet.Contains(rewardId);
    }

    public void AddClaimedDrawRewardId(int rewardId)
    {
        data.ClaimedDrawRewardIdSet.Add(rewardId);
    }

    public void ClearLotteryData()
    {
        // Resets the count and the claimed set together, while reward totals are cleared
        // separately by ClearTotalRewardData.
        data.DrawCount = 0;
        data.ClaimedDrawRewardIdSet.Clear();
    }

    /// <summary>
    /// 已购买次数
    /// </summary>
    public int GetPackBuyCountById(int packId)
    {
        // A pack that was never bought reads as 0.
        return data.PackBuyCountMap.GetValueOrDefault(packId);
    }

    public void SetPackBuyCount(int packId, int count)
    {
        data.PackBuyCountMap[packId] = count;
    }

    public void ClearPackData()
    {
        data.PackBuyCountMap.Clear();
    }

    /// <summary>
    /// 是否已购买精英档
    /// </summary>
    public bool IsVip
    {
        get => data.IsVip;
        set => data.IsVip = value;
    }

    /// <summary>
    /// 累计经验
    /// </summary>
    public int AllExp
    {
        get => data.AllExp;
        set => data.AllExp = value;
    }

    /// <summary>
    /// 当前等级
    /// </summary>
    public int CurrentLevel
    {
        get => data.CurrentLevel;
        set => data.CurrentLevel = value;
    }

    /// <summary>
    /// 是否已领取普通奖励
    /// </summary>
    public bool HasClaimedCommonReward(int rewardId)
    {
        return data.ClaimedCommonRewardIdList.Contains(rewardId);
    }

    public void AddClaimedCommonRewardId(int rewardId)
    {
        data.ClaimedCommonRewardIdList.Add(rewardId);
    }

    /// <summary>
    /// 是否已领取Vip奖励
    /// </summary>
    public bool HasClaimedVipReward(int rewardId)
    {
        return data.ClaimedVipRewardIdSet.Contains(rewardId);
    }

    public void AddClaimedVipRewardId(int rewardId)
    {
        data.ClaimedVipRewardIdSet.Add(rewardId);
    }

    public void ClearPassData()
    {
        data.IsVip = false;
        data.AllExp = 0;
        // The level restarts at 1, not 0, while experience restarts at 0.
        data.CurrentLevel = 1;
        data.ClaimedCommonRewardIdList.Clear();
        data.ClaimedVipRewardIdSet.Clear();
    }
    public bool HasClaimedTaskReward(int taskId)
    {
        return data.ClaimedTaskIdSet.Contains(taskId);
    }

    public void AddClaimedTaskRewardId(int taskId)
    {
        data.ClaimedTaskIdSet.Add(taskId);
    }

    public void ClearTaskData()
    {
        // Only claim records are reset, since this class stores no task progress.
        data.ClaimedTaskIdSet.Clear();
    }
}
