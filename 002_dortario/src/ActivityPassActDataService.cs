/*
 * Wraps the persisted ActivityPassActData message. It holds the pass state (VIP flag, total exp,
 * level, and claimed normal and VIP levels) plus collectible counts per device and position. The
 * controller calls it after changing its own in-memory state, and the daily limit and rate both
 * switch on the stored VIP flag.
 */
using Dortario.PB;
using UnityEngine;

public class ActivityPassActDataService
{
    private ActivityPassActData
        data;

    public ActivityPassActDataService(ActivityPassActData data)
    {
        this.data = data;
    }

    public void ClearData()
    {
        ClearPassData();
    }
    
    // vip 状态
    public int CollectionLimit
    {
        get
        {
            if (!IsVip)
            {
                // Non-VIP and VIP players get separate daily limits from config, and IsGenerable
                // compares TodayCollectionCount against this value.
                return ActivityPassActCfgHelper.Const.ActivityCommonDailyCollectionLimit;
            }

            return ActivityPassActCfgHelper.Const.ActivityVIPDailyCollectionLimit;
        }
    }

    // 每日 未 vip 状态获得的纹理数量
    public int CollectionCountRate
    {
        get
        {
            if (!IsVip)
            {
                // The non-VIP multiplier is fixed at 1, while VIP players use the configured rate.
                return 1;
            }

            return ActivityPassActCfgHelper.Const.ActivityVIPCollectionCountRate;
        }
    }

    /// <summary>
    /// 每天重置
    /// </summary>
    public int TodayCollectionCount
    {
        // Within this class it changes only through this setter and ResetTodayCollectionCount.
        get => data.TodayCollectionCount;
        set => data.TodayCollectionCount = value;
    }



    //　通行证数据
    #region 通行证数据

    public bool IsVip
    {
        get => data.PassInfo.IsVip;
        set => data.PassInfo.IsVip = value;
    }


    public int CurrentLevel => data.PassInfo.CurrentLevel;

    public int AllExp => data.PassInfo.AllExp;


    /// <summary>
    /// 累加通行证经验
    /// </summary>
    public void AddExp(int addExp)
    {
        // Zero or negative gains are ignored, so exp never drops here. The total is clamped to the
        // pass max, e.g. 90 + 30 with a max of 100 stores 100.
        if (addExp <= 0)
        {
            return;
        }

        int passId = GameEntity.ActivityPassAct.CurPassId;
        int maxExp = ActivityPassActCfgHelper.GetPassMaxExp(passId);

        int currentExp = data.PassInfo.AllExp;
        data.PassInfo.AllExp = Mathf.Clamp(currentExp + addExp, 0, maxExp);
    }


    public void AddCurrentLevel(int addLv)
    {
        if (addLv <= 0)
        {
            return;
        }

        // Levels are clamped the same way, so an overshooting addLv stops at the top level.
        int maxLv = ActivityPassActCfgHelper.GetPassMaxLevel(GameEntity.ActivityPassAct.CurPassId);
        int curLv = data.PassInfo.CurrentLevel;
        data.PassInfo.CurrentLevel = Mathf.Clamp(curLv + addLv, 0, maxLv);
    }

    public void AddInNormalRewardSet(int passLevel)
    {
        data.PassInfo.GetNormalRewardSet.Add(passLevel);
    }

    public bool IsNormalGetReward(int passLevel)
    {
        return data.PassInfo.GetNormalRewardSet.Contains(passLevel);
    }

    public void AddInVipRewardSet(int passLevel)
    {
        data.PassInfo.GetVipRewardSet.Add(passLevel);
    }

    public bool IsVipGetReward(int passLevel)
    {
        return data.PassInfo.GetVipRewardSet.Contains(passLevel);
    }

    private void ClearPassData()
    {
        // Only pass state is reset; TodayCollectionCount, the finger-tip flags and CollectionMap
        // are kept.
        ActivitPassActInfo passInfo = data.PassInfo;
        passInfo.IsVip = false;
        passInfo.AllExp = 0;
        passInfo.CurrentLevel = 0;
        passInfo.GetNormalRewardSet.Clear();
        passInfo.GetVipRewardSet.Clear();
    }

    #endregion



    // 收集物数据
    #region 收集物数据

    public bool HasDisplayedFingerTip
    {
        get => data.HasDisplayedFingerTip;
        set => data.HasDisplayedFingerTip = value;
    }

    public bool HasClickedFingerTip
    {
        get => data.HasClickedFingerTip;
        set => data.HasClickedFingerTip = value;
    }
    

    public int GetCollectionCount(int deviceId, int positionId)
    {
        // A missing device or position reads as 0.
        if (data.CollectionMap.ContainsKey(deviceId))
        {
            return data.CollectionMap[deviceId].PositionCollectionMap.TryGetValue(positionId, out var count) ? count : 0;
        }

        return 0;
    }

    public void AddCollection(int deviceId, int positionId, int count)
    {
        if (!data.CollectionMap.ContainsKey(deviceId)) data.CollectionMap[deviceId] = new CollectionInfo();
        // An existing position keeps its first count, and later adds for it are ignored.
        if (!data.CollectionMap[deviceId].PositionCollectionMap.ContainsKey(positionId)) data.CollectionMap[deviceId].PositionCollectionMap[positionId] = count;
    }

    public void RemoveCollection(int deviceId, int positionId)
    {
        if (!data.CollectionMap.ContainsKey(deviceId))
        {
            return;
        }

        // The device's CollectionInfo is kept even after its last position is removed.
        data.CollectionMap[deviceId].PositionCollectionMap.Remove(positionId);
    }

    public void ClearAllCollection()
    {
        data.CollectionMap.Clear();
    }

    public void ResetTodayCollectionCount()
    {
        data.TodayCollectionCount = 0;
    }

    #endregion
}
