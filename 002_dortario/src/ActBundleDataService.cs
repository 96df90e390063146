/*
 * Wraps the saved ActBundleData protobuf message and keeps its sale, group, trigger-count,
 * purchase and sold-list collections in step. Starting a sale adds the bundle to the selling map
 * and to its group's set, and removing one takes it out of both. The constructor first drops sales
 * whose end time has already passed and records them as sold. Daily trigger counters are kept per
 * group and in total, and ResetDailyData clears them, while ClearData empties every collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using Google.Protobuf.Collections;
using Google.Protobuf;
using UnityEngine;
/// <summary>
/// 教官礼包数据
/// </summary>
public class ActBundleDataService
{
    //教官礼包每日触发的数量
    private MapField<int, int> BundleGroupTriggerCounts => data.TodayBundleGroupTriggerCountDic;
    //正在出售的礼包
    private MapField<int, ActBundleSellData> BundleSellingDic => data.BundleSellingDic;
    //礼包组正在出售中的礼包
    private MapField<int, HashSetInt> GroupBundleSellingDic => data.GroupBundleSellingDic;
    //已经贩卖过的礼包
    private RepeatedField<int> SelledBundleList => data.SelledBundleList;
    //已经出售过的经理礼包
    private RepeatedField<int> CombineBundleList => data.CombineBundleList;
    /// <summary>
    /// Every property above reads through this message; the constructor dereferences it through
    /// CheckSellBundleIsEnd, so it cannot be null.
    /// </summary>
    ActBundleData data = null;

    public ActBundleDataService(ActBundleData data)
    {
        this.data = data;
        CheckSellBundleIsEnd();
    }

    private void CheckSellBundleIsEnd()
    {
        // Expired keys are collected first and removed afterwards, so the map isn't changed while
        // it is being enumerated.
        List<int> keys = new List<int>();
        long timeNow = GameEntity.DateTimeServer.TimeStamp;
        foreach (var item in BundleSellingDic)
        {
            // A sale counts as expired when EndTime.Seconds is at or before the server TimeStamp,
            // so a difference of 0 is already expired.
            if (item.Value.EndTime.Seconds - timeNow <= 0)
            {
                keys.Add(item.Key);
            }
        }
        for (int i = 0; i < keys.Count; i++)
        {
            int key = keys[i];
            BundleSellingDic.Remove(key);
            AddInSelledList(key);
            RemoveInGroupBundleSellingDic(key);
        }
        void RemoveInGroupBundleSellingDic(int bundleId)
        {
            // Scans the groups and stops at the first one holding the bundle; a group ID of 0 or
            // less, as with an empty map, means there is nothing to remove.
            int bundleGroupId = 0;
            foreach (var item in GroupBundleSellingDic)
            {
                bundleGroupId = item.Key;
                if (item.Value.Contains(bundleId))
                {
                    break;
                }
            }

            if (bundleGroupId <= 0)
            {
                return;
            }
            if (GroupBundleSellingDic.ContainsKey(bundleGroupId))
            {
                GroupBundleSellingDic[bundleGroupId].Remove(bundleId);
                // A group emptied here is removed from the map, unlike in RemoveGroupBundleSell,
                // which leaves an empty set; GetGroupSellingBundleCount reports 0 in both cases.
                if (GroupBundleSellingDic[bundleGroupId].Count == 0)
                {
                    GroupBundleSellingDic.Remove(bundleGroupId);
                }
            }
        }
    }

    /// <summary>
    /// 开始贩卖礼包
    /// </summary>
    /// <param name="bundleId"></param>
    public void AddBundleSell(int bundleId, int sellingMinutes)
    {
        // A bundle that is already selling keeps its current end time; the call only logs an
        // error.
        if (BundleSellingDic.ContainsKey(bundleId))
        {
            UnityEngine.Debug.LogError($"礼包{bundleId}已经在售卖了");
            return;
        }
        // EndTime is the server's current time in UTC plus sellingMinutes, stored as a timestamp;
        // for example, 60 puts it an hour ahead.
        ActBundleSellData ActBundleSellData = new ActBundleSellData
        {
            BundleId = bundleId,
            EndTime = GameEntity.DateTimeServer.Now.ToUniversalTime().AddMinutes(sellingMinutes).ToTimeStramp()
        };
        BundleSellingDic.Add(bundleId, ActBundleSellData);
        AddGroupBundleSell(bundleId);
    }

    public void RemoveBundleSell(int bundleId)
    {
        if (BundleSellingDic.ContainsKey(bundleId))
        {
            BundleSellingDic.Remove(bundleId);
            RemoveGroupBundleSell(bundleId);
        }
    }

    /// <summary>
    /// 获得当前贩卖的礼包数量
    /// </summary>
    /// <returns></returns>
    public int GetSellingBundleCount()
    {
        return BundleSellingDic.Count;
    }

    public bool TryGetBundleSellData(int bundleId, out ActBundleSellData data)
    {
        // When the bundle isn't selling, the out value is a new empty ActBundleSellData rather
        // than null, and the method returns false.
        data = new ActBundleSellData();
        if (BundleSellingDic.ContainsKey(bundleId))
        {
            data = BundleSellingDic[bundleId];
            return true;
        }
        return false;
    }

    public int[] GetAllSellingBundles()
    {
        // Returns a snapshot array, so callers such as the sell timer can end sales while
        // iterating over it.
        return BundleSellingDic.Keys.ToArray();
    }

    /// <summary>
    /// 指定礼包是否在贩卖中
    /// </summary>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    public bool IsBundleOnSale(int bundleId)
    {
        return BundleSellingDic.ContainsKey(bundleId);
    }
    /// <summary>
    /// 获取指定礼包售卖信息
    /// </summary>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    public ActBundleSellData GetActBundleSellData(int bundleId)
    {

        if (BundleSellingDic.TryGetValue(bundleId, out ActBundleSellData data))
        {
            return data;
        }

        Debug.LogError($"礼包不存在！bundleId:{bundleId}");
        return null;
    }

    /// <summary>
    /// 获取指定礼包组售卖中的礼包数量
    /// </summary>
    /// <param name="bundleGroupId"></param>
    /// <returns></returns>
    public int GetGroupSellingBundleCount(int bundleGroupId)
    {
        if (GroupBundleSellingDic.ContainsKey(bundleGroupId))
        {
            return GroupBundleSellingDic[bundleGroupId].Count;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 添加礼包到礼包组售卖集合
    /// </summary>
    /// <param name="bundleId"></param>
    private void AddGroupBundleSell(int bundleId)
    {
        int bundleGroupId = ActBundleCfgHelper.GetBundleGroupId(bundleId);
        if (!GroupBundleSellingDic.ContainsKey(bundleGroupId))
        {
            GroupBundleSellingDic.Add(bundleGroupId, new HashSetInt());
        }
        GroupBundleSellingDic[bundleGroupId].Add(bundleId);
    }

    /// <summary>
    /// 从礼包组中移除礼包
    /// </summary>
    /// <param name="bundleId"></param>
    private void RemoveGroupBundleSell(int bundleId)
    {
        int bundleGroupId = ActBundleCfgHelper.GetBundleGroupId(bundleId);
        if (!GroupBundleSellingDic.ContainsKey(bundleGroupId))
        {
            return;
        }
        GroupBundleSellingDic[bundleGroupId].Remove(bundleId);
    }
    /// <summary>
    /// 增加教官礼包购买数量
    /// </summary>
    /// <param name="bundleId"></param>
    /// <param name="addCount"></param>
    public void AddBundlePurchaseCount(int bundleId, int addCount = 1)
    {
        // A missing entry starts at 0, so the first call with the default addCount stores 1.
        if (!data.BundlePurchaseCountDic.ContainsKey(bundleId))
        {
            data.BundlePurchaseCountDic.Add(bundleId, 0);
        }
        data.BundlePurchaseCountDic[bundleId] += addCount;
    }
    /// <summary>
    /// 获取指定教官礼包购买数量
    /// </summary>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    public int GetBundlePurchaseCount(int bundleId)
    {
        if (data.BundlePurchaseCountDic.ContainsKey(bundleId))
        {
            return data.BundlePurchaseCountDic[bundleId];
        }

        return 0;
    }

    /// <summary>
    /// 增加当天教官礼包弹出次数
    /// </summary>
    /// <param name="bundleId"></param>
    public void AddTodayTriggerCount(int bundleId)
    {
        // Each call adds one to both the daily total and the count for the bundle's group.
        data.TodayTotalTriggerCount += 1;
        AddTodayBundleGroupTriggerCount(bundleId);
    }

    /// <summary>
    /// 增加教官礼包组当天弹出次数
    /// </summary>
    /// <param name="bundleId"></param>
    private void AddTodayBundleGroupTriggerCount(int bundleId)
    {
        int bundleGroupId = ActBundleCfgHelper.GetBundleGroupId(bundleId);
        if (!BundleGroupTriggerCounts.ContainsKey(bundleGroupId))
        {
            BundleGroupTriggerCounts.Add(bundleGroupId, 0);
        }
        BundleGroupTriggerCounts[bundleGroupId] += 1;
    }
    /// <summary>
    /// 获取当天教官礼包弹出次数
    /// </summary>
    /// <returns></returns>
    public int GetTodayTriggerCount()
    {
        return data.TodayTotalTriggerCount;
    }

    /// <summary>
    /// 获取今天教官礼包组触发的次数
    /// </summary>
    /// <param name="bundleGroupId"></param>
    /// <returns></returns>
    public int GetTodayBundleGroupTriggerCount(int bundleGroupId)
    {
        if (!BundleGroupTriggerCounts.ContainsKey(bundleGroupId))
        {
            return 0;
        }
        return BundleGroupTriggerCounts[bundleGroupId];
    }

    public void ResetDailyTriggerCount()
    {
        BundleGroupTriggerCounts.Clear();
        data.TodayTotalTriggerCount = 0;
    }

    public void ResetDailyData()
    {
        ResetDailyTriggerCount();
    }

    /// <summary>
    /// 数据本地存储，将已经出售过的礼包加入集合
    /// </summary>
    /// <param name="bundleId"></param>
    public void AddInSelledList(int bundleId)
    {
        // Keeps the list free of duplicates; the check is a linear scan of the repeated field.
        if (!HasInSelledList(bundleId))
        {
            SelledBundleList.Add(bundleId);
        }
    }
    /// <summary>
    /// 查找普通礼包是否已经出售过
    /// </summary>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    public bool HasInSelledList(int bundleId)
    {
        return SelledBundleList.Contains(bundleId);
    }

    /// <summary>
    /// 将购买的经理礼包加入集合
    /// </summary>
    /// <param name="storeProduct"></param>
    public void AddInCombineList(StoreProductEnum storeProduct)
    {
        if (!HasInCombineList(storeProduct))
        {
            // Stored as the enum's int value.
            CombineBundleList.Add((int)storeProduct);
        }
    }
    /// <summary>
    /// 查找经理礼包是否已经购买
    /// </summary>
    /// <param name="storeProduct"></param>
    /// <returns></returns>
    public bool HasInCombineList(StoreProductEnum storeProduct)
    {
        return CombineBundleList.Contains((int)storeProduct);
    }
    /// <summary>
    /// 清除数据
    /// </summary>
    public void ClearData()
    {
        SelledBundleList.Clear();
        BundleGroupTriggerCounts.Clear();
        BundleSellingDic.Clear();
        GroupBundleSellingDic.Clear();
        CombineBundleList.Clear();
        data.BundlePurchaseCountDic.Clear();
        // ResetDailyData then sets TodayTotalTriggerCount to zero, which the Clear calls above do
        // not touch.
        ResetDailyData();
    }

    /// <summary>
    /// 查找管理员是否在售卖的经理礼包中
    /// </summary>
    /// <param name="managerId"></param>
    /// <param name="bundleId"></param>
    /// <returns></returns>
    public bool ManagerIsInSellBundle(int managerId, out int bundleId)
    {
        // Returns the first selling bundle whose config PropIds contain managerId, in the map's
        // key order; returns false with -1 when none match.
        int[] allSellingBundle = GetAllSellingBundles();
        for (int i = 0; i < allSellingBundle.Length; i++)
        {
            var itx = ActBundleCfgHelper.GetBundleCfgByBundleId(allSellingBundle[i]).baseCfg;
            for (int j = 0; j < itx.PropIds.Length; j++)
            {
                if (itx.PropIds[j] == managerId)
                {
                    bundleId = allSellingBundle[i];
                    return true;
                }
            }
        }
        bundleId = -1;
        return false;
    }
}
