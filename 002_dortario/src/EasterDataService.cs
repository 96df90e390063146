/*
 * Wraps one EasterData instance given at construction and exposes reads, writes and resets of the
 * player's Easter event progress. This covers the season id, cumulative spin reward counts, pack
 * purchase counts, pass state, draw count with claimed draw rewards, and claimed tasks. Every
 * member reads or writes that shared object directly, so changes are seen by anything else holding
 * it. Each Clear method resets only its own section.
 */
using System.Collections.Generic;
using System.Linq;
using EasyPoolKit;
using Dortario.PB;

public class EasterDataService
{
    /// <summary>
    /// Every member reads or writes this object; the service keeps no state of its own.
    /// </summary>
    private readonly EasterData data;

    public EasterDataService(EasterData data)
    {
        this.data = data;
    }

    #region 记录超级活动ID
    public int CurrentSeasonId
    {
        get => data.CurrentSeasonId;
        set => data.CurrentSeasonId = value;
    }
    #endregion

    #region 彩蛋累抽相关
    public int GetTotalRewardIdCount()
    {
        return data.TotalRewardMap.Count;
    }

    public IEnumerable<int> GetAllTotalRewardId()
    {
        return data.TotalRewardMap.Keys;
    }

    /// <summary>
    /// 获取玩家获得对应ID彩蛋累抽奖励的数量
    /// </summary>
    public int GetTotalRewardCountById(int rewardId)
    {
        // A reward id never recorded yields 0.
        return data.TotalRewardMap.GetValueOrDefault(rewardId);
    }

    /// <summary>
    /// 记录玩家获得的对应ID彩蛋累抽奖励
    /// </summary>
    public void SetTotalReward(int rewardId, int count)
    {
        // Overwrites rather than adds, so the caller passes the new total. For example, a stored 3
        // followed by SetTotalReward(id, 5) leaves 5.
        data.TotalRewardMap[rewardId] = count;
    }

    /// <summary>
    /// 清理累抽数据
    /// </summary>
    public void ClearTotalRewardData()
    {
        data.TotalRewardMap.Clear();
    }
    #endregion

    #region 转蛋、礼包相关
    /// <summary>
    /// 获取玩家碎蛋礼包的购买记录
    /// </summary>
    public int GetPackBuyCountById(int packId)
    {
        // A pack never bought yields 0.
        return data.PackBuyCountMap.GetValueOrDefault(packId);
    }

    /// <summary>
    /// 记录玩家碎蛋礼包的购买记录
    /// </summary>
    public void SetPackBuyCount(int packId, int count)
    {
        // Stores an absolute count, not an increment.
        data.PackBuyCountMap[packId] = count;
    }

    public void ClearPackData()
    {
        data.PackBuyCountMap.Clear();
    }
    #endregion

    #region 活动通行证相关
    /// <summary>
    /// 玩家是否付费进阶通行证
    /// </summary>
    public bool IsVip
    {
        get => data.IsVip;
        set => data.IsVip = value;
    }

    /// <summary>
    /// 达到的累计经验值
    /// </summary>
    public int AllExp
    {
        get => data.AllExp;
        set => data.AllExp = value;
    }

    /// <summary>
    /// 当前已达到的等级
    /// </summary>
    public int CurrentLevel
    {
        get => data.CurrentLevel;
        set => data.CurrentLevel = value;
    }

    /// <summary>
    /// 是否已经领取普通通行证指定权益
    /// </summary>
    public bool HasClaimedCommonReward(int rewardId)
    {
        return data.ClaimedCommonRewardIdList.Contains(rewardId);
    }

    /// <summary>
    /// 添加一个领取过的普通通行证权益ID
    /// </summary>
    public void AddClaimedCommonRewardId(int rewardId)
    {
        // After this call, HasClaimedCommonReward returns true for the id.
        data.ClaimedCommonRewardIdList.Add(rewardId);
    }

    /// <summary>
    /// 是否已经领取VIP通行证指定权益
    /// </summary>
    public bool HasClaimedVipReward(int rewardId)
    {
        return data.ClaimedVipRewardIdSet.Contains(rewardId);
    }

    /// <summary>
    /// 添加一个领取过的VIP通行证权益ID
    /// </summary>
    public void AddClaimedVipRewardId(int rewardId)
    {
        data.ClaimedVipRewardIdSet.Add(rewardId);
    }

    /// <summary>
    /// 清理活动通行证数据
    /// </summary>
    public void ClearPassData()
    {
        // Resets the pass to a fresh state. The level goes back to 1, not 0, while experience
        // returns to 0.
        data.IsVip = false;
        data.AllExp = 0;
        data.CurrentLevel = 1;
        data.ClaimedCommonRewardIdList.Clear();
        data.ClaimedVipRewardIdSet.Clear();
    }

    #endregion

    #region 活动转盘相关
    /// <summary>
    /// 转盘抽奖次数
    /// </summary>
    public int DrawCount
    {
        get => data.DrawCount;
        set => data.DrawCount = value;
    }

    /// <summary>
    /// 判断指定ID转盘抽奖奖励是否已领取
    /// </summary>
    public bool HasClaimedDrawReward(int rewardId)
    {
        return data.ClaimedDrawRewardIdSet.Contains(rewardId);
    }

    /// <summary>
    /// 添加一个转盘抽奖奖励ID
    /// </summary>
    public void AddClaimedDrawRewardId(int rewardId)
    {
        data.ClaimedDrawRewardIdSet.Add(rewardId);
    }

    /// <summary>
    /// 清理转盘抽奖数据
    /// </summary>
    public void ClearSpinData()
    {
        // Clears only the draw count and claimed draw rewards; cumulative reward counts are
        // cleared separately by ClearTotalRewardData.
        data.DrawCount = 0;
        data.ClaimedDrawRewardIdSet.Clear();
    }


    #endregion

    #region 活动任务相关

    /// <summary>
    /// 是否已经领取过指定ID的任务了
    /// </summary>
    public bool HasClaimedTaskReward(int taskId)
    {
        return data.ClaimedTaskIdSet.Contains(taskId);
    }

    /// <summary>
    /// 添加领取过的任务ID
    /// </summary>
    public void AddClaimedTaskRewardId(int taskId)
    {
        data.ClaimedTaskIdSet.Add(taskId);
    }

    /// <summary>
    /// 清理任务数据
    /// </summary>
    public void ClearTaskData()
    {
        data.ClaimedTaskIdSet.Clear();
    }
    #endregion
}
