/*
 * Wraps the persisted SprintActData message and offers per-activity reads and writes on its
 * SprintActDataMap, keyed by integer activity id. Every accessor goes through GetSprintActInfo,
 * which returns null for an unknown id. Some methods check for that null and fall back to
 * defaults, while others dereference the result directly and so rely on the entry having been
 * added earlier with AddSprintActInfo. Setters for the reward flag, rank score and season id raise
 * events that carry the activity id. ResetData clears one activity's progress, and
 * ResetDataOnDayChange zeroes gift counts that have daily or free limits.
 */
using System;
using Google.Protobuf.Collections;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class SprintActDataService
{
    /// <summary>
    /// All state lives in this message; the service keeps no other fields.
    /// </summary>
    private SprintActData data;

    /// <summary>
    /// Read through data on each access, so it follows whatever map the wrapped message holds.
    /// </summary>
    private MapField<int, SprintActInfo> SprintActDataMap => data.SprintActDataMap;

    public SprintActDataService(SprintActData data)
    {
        this.data = data;
    }

    /// <summary>
    /// 添加活动数据
    /// </summary>
    public void AddSprintActInfo(int activityId, SprintActInfo info)
    {
        // The first add wins: a second add for the same id is ignored and does not replace the
        // existing info.
        if (!SprintActDataMap.ContainsKey(activityId))
        {
            SprintActDataMap.Add(activityId, info);
        }
    }
    
    /// <summary>
    /// 获取活动数据
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public SprintActInfo GetSprintActInfo(int activityId)
    {
        if(SprintActDataMap.TryGetValue(activityId, out SprintActInfo actInfo))
        {
            return actInfo;
        }
        // A missing id only logs at normal level and returns null; each caller decides whether it
        // handles that.
        Debug.Log($"没有activityId：{activityId}的数据");
        return null;
    }

    public bool HasSprintActInfoInMap(int activityId)
    {
        return SprintActDataMap.ContainsKey(activityId);
    }
    
    /// <summary>
    /// 设置是否有奖励可领取
    /// </summary>
    /// <param name="activityId"></param>
    /// <param name="hasReward"></param>
    public void SetHasReward(int activityId, bool hasReward)
    {
        // The info must already exist here. The change event fires even when the flag keeps its
        // old value.
        GetSprintActInfo(activityId).HasSprintActReward = hasReward;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_HasSeasonReward_Change", activityId));
    }

    /// <summary>
    /// 是否有奖励可领取
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public bool HasReward(int activityId)
    {
        var actData = GetSprintActInfo(activityId);
        // An unknown id counts as having no reward to claim.
        return actData?.HasSprintActReward ?? false;
    }

    /// <summary>
    /// 增加礼包购买次数
    /// </summary>
    /// <param name="activityId"></param>
    /// <param name="giftId"></param>
    /// <param name="addCount"></param>
    public void AddGiftBuyCount(int activityId, int giftId, int addCount = 1)
    {
        var info = GetSprintActInfo(activityId);
        if (info == null)
            return;
        
        // The first purchase inserts addCount and later ones add to the stored value; for example,
        // two calls with the default give 2.
        if(!info.GiftBuyCountMap.ContainsKey(giftId))
        {
            info.GiftBuyCountMap.Add(giftId, addCount);
        }
        else
        {
            info.GiftBuyCountMap[giftId] += addCount;
        }
    }

    /// <summary>
    /// 获取礼物购买次数
    /// </summary>
    /// <param name="activityId"></param>
    /// <param name="giftId"></param>
    /// <returns></returns>
    public int GetGiftBuyCount(int activityId, int giftId)
    {
        var info = GetSprintActInfo(activityId);
        if (info == null)
            return 0;
        
        if (info.GiftBuyCountMap.ContainsKey(giftId))
        {
            return info.GiftBuyCountMap[giftId];
        }

        return 0;
    }

    /// <summary>
    /// 增加大循环数
    /// </summary>
    /// <param name="activityId"></param>
    public void AddCircleNum(int activityId)
    {
        var info = GetSprintActInfo(activityId);
        if (info == null)
            return;
        
        // Circle ids grow by one per call, and no upper bound is enforced here.
        info.CurrentCircleId = info.CurrentCircleId + 1;
    }

    /// <summary>
    /// 大循环数量
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public int GetCircleNum(int activityId)
    {
        var info = GetSprintActInfo(activityId);
        // An unknown id reports circle 1, which matches the starting value.
        if (info == null)
            return 1;
        return info.CurrentCircleId;
    }

    /// <summary>
    /// 增加积分
    /// </summary>
    /// <param name="activityId"></param>
    /// <param name="addcount"></param>
    public void AddRankScore(int activityId, double addcount)
    {
        // The info must already exist. Score is a double that this service only ever adds to, and
        // only ResetData sets it back to 0.
        GetSprintActInfo(activityId).RankScore += addcount;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_RankScore_Change", activityId));
    }
    
    /// <summary>
    /// 获取积分
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public double GetRankScore(int activityId)
    {
        // The info must already exist; no null check is made.
        return GetSprintActInfo(activityId).RankScore;
    }
    
    /// <summary>
    /// 设置当前赛季Id
    /// </summary>
    public void SetSeasonId(int activityId, int seasonId)
    {
        GetSprintActInfo(activityId).CurrentSeasonId = seasonId;
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("SprintAct_Season_Change", activityId));
    }

    /// <summary>
    /// 获取当前的赛季Id
    /// </summary>
    /// <returns></returns>
    public int GetSeasonId(int activityId)
    {
        var actInfo = GetSprintActInfo(activityId);
        return actInfo.CurrentSeasonId;
    }

    /// <summary>
    /// 设置当前自己的冲刺id
    /// </summary>
    public void SetSprintActId(int activityId, int sprintActId)
    {
        GetSprintActInfo(activityId).CurrentSprintActId = sprintActId;
    }

    /// <summary>
    /// 获取当前自己的冲刺id
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public int GetSprintActId(int activityId)
    {
        var actData = GetSprintActInfo(activityId);
        return actData?.CurrentSprintActId ?? 0;
    }

    /// <summary>
    /// 加入领过了奖励的任务Id的索引
    /// </summary>
    public void AddInGetRewardTasks(int activityId, int taskId)
    {
        // Checked first so each task id is stored once even if this is called again for the same
        // task.
        if (TaskIsGetReward( activityId, taskId))
            return;
        GetSprintActInfo(activityId).GetRewardTaskIds.Add(taskId);
    }

    /// <summary>
    /// 任务是否领取过奖励
    /// </summary>
    /// <param name="activityId"></param>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public bool TaskIsGetReward(int activityId, int taskId)
    {
        // Contains scans the repeated field, so its cost grows with the number of claimed tasks.
        return GetSprintActInfo(activityId).GetRewardTaskIds.Contains(taskId);
    }
    
    /// <summary>
    ///  加入领过了的奖励的大循环id
    /// </summary>
    public void AddInGetRewardCircles(int activityId, int circleId)
    {
        if (CircleIsGetReward(activityId, circleId))
            return;
        GetSprintActInfo(activityId).GetRewardCirleId.Add(circleId);
    }

    /// <summary>
    /// 循环是否领取过奖励
    /// </summary>
    /// <param name="activityId"></param>
    /// <param name="circleId"></param>
    /// <returns></returns>
    public bool CircleIsGetReward(int activityId, int circleId)
    {
        return GetSprintActInfo(activityId).GetRewardCirleId.Contains(circleId);
    }
    
    /// <summary>
    /// 加入转换商店的已转换物品Id
    /// </summary>
    public void AddConvertCount(int activityId, int itemId, int addCount = 1)
    {
        // Unlike the gift counter, this dereferences info without a null check, so the activity
        // entry must already exist.
        var info = GetSprintActInfo(activityId);
        if (!info.ConvertMap.ContainsKey(itemId))
        {
            info.ConvertMap.Add(itemId, addCount);
        }
        else
        {
            info.ConvertMap[itemId] += addCount;
        }
    }
    
    /// <summary>
    /// 获取转换物品Id转换了的次数
    /// </summary>
    public int GetConvertCount(int activityId, int itemId)
    {
        var info = GetSprintActInfo(activityId);
        if (info.ConvertMap.ContainsKey(itemId))
        {
            return info.ConvertMap[itemId];
        }
        return 0;
    }
    
    /// <summary>
    /// 任务完成是否在冒泡缓存里
    /// </summary>
    public bool IsTaskInTipCache(int taskId)
    {
        // The tip cache is always read from activity id 4, whichever activity the task belongs to.
        return GetSprintActInfo(4).GetRewardTipsCache.Contains(taskId);
    }
    
    /// <summary>
    /// 将任务完成加入冒泡缓存里
    /// </summary>
    public void AddTaskInTipCache(int taskId)
    {
        // Adds without checking for duplicates, so callers test IsTaskInTipCache first if each id
        // should appear once.
        GetSprintActInfo(4).GetRewardTipsCache.Add(taskId);
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    /// <param name="activityId"></param>
    public void ResetData(int activityId)
    {
        // Clears progress for one activity and sets the circle back to 1. The season id, the
        // sprint id and the HasSprintActReward flag are kept.
        var array = GetSprintActInfo(activityId);
        if (array == null)
            return;

        array.GiftBuyCountMap.Clear();
        array.RankScore = 0;
        array.GetRewardTaskIds.Clear();
        array.GetRewardCirleId.Clear();
        array.CurrentCircleId = 1;
        array.ConvertMap.Clear();
        array.GetRewardTipsCache.Clear();
    }

    public void ResetDataOnDayChange()
    {
        // Walks every activity and zeroes gift counts whose config limit is Free or Day. Other
        // limit types keep their counts, and gifts with no config for the activity's
        // CurrentSprintActId are left alone.
        foreach (var kv in SprintActDataMap)
        {
            var giftMap = kv.Value.GiftBuyCountMap;
            foreach (var kv2 in giftMap)
            {
                var giftCfg = SprintActCfgHelper.GetGiftCfgByGiftId(kv.Value.CurrentSprintActId, kv2.Key);
                if (giftCfg != null)
                {
                    if (giftCfg.SprintActLimitType == SprintActLimitType.Free ||
                        giftCfg.SprintActLimitType == SprintActLimitType.Day)
                    {
                        // The key stays in the map with value 0, so GetGiftBuyCount returns 0 just
                        // as it does for a gift never bought.
                        giftMap[kv2.Key] = 0;
                    }
                }
                
            }
        }
    }
}
