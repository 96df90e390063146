/*
 * Wraps the saved ActivityPassData record for the controller. It holds the daily collection
 * counters, per-counter collection amounts, the current season and pass id, a snapshot of
 * unclaimed end-of-activity rewards, and pass progress: VIP flag, level, total exp and claimed
 * levels per track. Reads and writes go straight to that record. VIP switches the collection limit
 * and rate, and exp and level are clamped to the current pass's limits from ActivityPassCfgHelper,
 * so that helper must be initialised and CurPassId set before progress changes.
 */
using System.Collections.Generic;
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

public class ActivityPassDataService
{
    private ActivityPassData data;
    public int TodayCollectionCount 
    {
        get
        {
            return data.TodayCollectionCount;
        }
        set
        {
            data.TodayCollectionCount = value;
        }
    }
    public bool HasDisplayedFingerTip 
    {
        get
        {
            return data.HasDisplayedFingerTip;
        }
        set
        {
            data.HasDisplayedFingerTip = value;
        }
    }
    public bool HasClickedFingerTip 
    {
        get
        {
            return data.HasClickedFingerTip;
        }
        set
        {
            data.HasClickedFingerTip = value;
        }
    }
    public int CollectionLimit 
    {
        get
        {
            // VIP picks the VIP daily cap, otherwise the common cap. IsGenerable compares
            // TodayCollectionCount against this value.
            if (!IsVip) return ActivityPassCfgHelper.Const.CommonDailyCollectionLimit;
            else return ActivityPassCfgHelper.Const.VIPDailyCollectionLimit;
        }
    }
    public int CollectionCountRate 
    {
        get
        {
            // Multiplier applied to each spawned amount; it is 1 for non-VIP.
            if (!IsVip) return 1;
            else return ActivityPassCfgHelper.Const.VIPCollectionCountRate;
        }
    }
    /// <summary>
    /// Counts counters holding a collection, not the summed amounts.
    /// </summary>
    public int CollectionCount => data.CollectionMap.Values.Count;
    public void AddCollection(int counterId, int count)
    {
        // One entry per counter; a later add overwrites the amount.
        data.CollectionMap[counterId] = count;
    }
    public void RemoveCollection(int counterId)
    {
        data.CollectionMap.Remove(counterId);
    }
    /// <summary>
    /// Gives 0 when the counter has no collection.
    /// </summary>
    public int GetCollection(int counterId) => data.CollectionMap.GetValueOrDefault(counterId, 0);
    public bool ContainsCollection(int counterId) => data.CollectionMap.ContainsKey(counterId);
    public void ClearCollection()
    {
        // Clears the saved amounts and the controller's live dictionary together, then raises the
        // clear event for listeners.
        data.CollectionMap.Clear();
        GameEntity.ActivityPass.CollectionDict.Clear();
        GameEntity.EventCtrl.TriggerEvent("ActivityPass_ClearCollection");
    }

    public void ResetTodayCollectionCount()
    {
        data.TodayCollectionCount = 0;
    }
    public void ClearCollectionData()
    {
        // Also resets today's count; used when a season's data is wiped.
        ClearCollection();
        ResetTodayCollectionCount();
    }
    public ActivityPassDataService(ActivityPassData data)
    {
        this.data = data;
    }



    /// <summary>
    /// 通行证当前赛季Id
    /// </summary>
    public int CurSeasonId
    {
        get
        {
            return data.CurSeasonId;
        }
        set
        {
            data.CurSeasonId = value;
        }
    }
    /// <summary>
    /// 当前使用的通行证id
    /// </summary>
    public int CurPassId 
    {
        get
        {
            return data.CurPassId;
        }
        set
        {
            data.CurPassId = value;
        }
    }
    /// <summary>
    /// 记录活动结束奖励
    /// </summary>
    public void SetActivityEndRewardMap(List<BaseRewardItem> rewardItems)
    {
        void AddInDic(int rewardId, double rewardNum)
        {
            // Amounts are truncated to int per item before summing; for example, 2.7 and 1.6 of
            // one id store 3.
            if (!data.ActivityEndRewardMap.ContainsKey(rewardId)) { data.ActivityEndRewardMap.Add(rewardId, (int)rewardNum); return; }
            data.ActivityEndRewardMap[rewardId] += (int)rewardNum;
        }
        // The map is replaced, not merged; null or empty input just clears it.
        data.ActivityEndRewardMap.Clear();
        if (rewardItems == null || rewardItems.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < rewardItems.Count; i++)
        {
            var item = rewardItems[i];
            AddInDic(item.RewardId, item.Count);
        }
    }
    /// <summary>
    /// 领取通行证的活动结束奖励
    /// </summary>
    /// <returns></returns>
    public BaseRewardItem[] GetActivityEndRewards()
    {
        // Builds items in map order and leaves the map intact; GetActivityEndReward clears it
        // afterwards.
        BaseRewardItem[] itemList = new BaseRewardItem[data.ActivityEndRewardMap.Count];

        int itemIndex = 0;
        foreach (var reward in data.ActivityEndRewardMap)
        {
            itemList[itemIndex] = BaseRewardItem.CreateByRewardId(reward.Key, reward.Value);
            itemIndex++;
        }
        return itemList;
    }

    public bool ExistActivityEndRewards() => data.ActivityEndRewardMap.Count > 0;




    public void ClearData()
    {
        ClearPassData();
    }





    /// <summary>
    /// 通行证信息
    /// </summary>
    public bool IsVip 
    {
        get
        {
            return data.PassInfo.IsVip;
        }
        set
        {
            data.PassInfo.IsVip = value;
        }
    }
    public int CurrentLevel => data.PassInfo.CurrentLevel;
    public int AllExp => data.PassInfo.AllExp;
    /// <summary>
    /// 增加经验条经验
    /// </summary>
    public void AddExp(int addExp)
    {
        // Non-positive gains are ignored, and the total is clamped to the pass maximum. For
        // example, max 300, total 250 and +100 stores 300. With an unknown pass the max is 0, so
        // exp stays 0.
        if (addExp <= 0) return;
        int maxExp = ActivityPassCfgHelper.GetPassMaxExp(CurPassId);
        int curData = data.PassInfo.AllExp;
        data.PassInfo.AllExp = Mathf.Clamp(curData + addExp, 0, maxExp);
    }
    /// <summary>
    /// 增加通行证等级
    /// </summary>
    public void AddCurrentLevel(int addLv)
    {
        if (addLv <= 0) return;
        // Clamped to the pass's row count, so overshooting lands on max level.
        int maxLv = ActivityPassCfgHelper.GetPassMaxLevel(CurPassId);
        int currLv = data.PassInfo.CurrentLevel;
        data.PassInfo.CurrentLevel = Mathf.Clamp(currLv + addLv, 0, maxLv);
    }
    /// <summary>
    /// 增加普通奖励领取记录
    /// </summary>
    public void AddInNormalRewardSet(int passLevel)
    {
        data.PassInfo.GetNormalRewardSet.Add(passLevel);
    }
    /// <summary>
    /// 是否已经领取该等级的普通奖励
    /// </summary>
    public bool IsNormalGetReward(int passLevel)
    {
        // Each track keeps its own record of claimed levels.
        return data.PassInfo.GetNormalRewardSet.Contains(passLevel);
    }
    /// <summary>
    /// 增加vip奖励领取记录
    /// </summary>
    public void AddInVipRewardSet(int passLevel)
    {
        data.PassInfo.GetVipRewardSet.Add(passLevel);
    }
    /// <summary>
    /// 是否已经领取该等级的vip奖励
    /// </summary>
    public bool IsVipGetReward(int passLevel)
    {
        return data.PassInfo.GetVipRewardSet.Contains(passLevel);
    }
    /// <summary>
    /// 清空通行证等级部分数据（保留奖励数据）
    /// </summary>
    private void ClearPassData()
    {
        // Resets VIP, exp, level and both claimed sets, but keeps season, pass id, collections and
        // the end reward map. Callers clear collections separately.
        var passInfo = data.PassInfo;
        passInfo.IsVip = false;
        passInfo.AllExp = 0;
        passInfo.CurrentLevel = 0;
        passInfo.GetNormalRewardSet.Clear();
        passInfo.GetVipRewardSet.Clear();
    }
}
