/*
 * Wraps the saved AdData with ad-view counters and the upgrade-prop ad level. Daily totals are
 * split into all views, paid views and per-type views, while AdTotalCount keeps growing across
 * days. Upgrade-prop views add to a counter that CheckUpgradePropAdLv turns into levels, carrying
 * any surplus forward. ResetActGoblinCD returns the level, the counter and the cooldown time to
 * their starting state.
 */
using Dortario.Framework;
using Dortario.PB;
using System;

public class AdDataService
{
    private AdData data;

    public AdDataService(AdData d)
    {
        data = d;
    }

    //已看广告总人次
    public int AdsTimeToday => data.AdsTimeToday;

    //已看广告真实人次
    public int AdsTimeTodayReal => data.AdsTimeTodayReal;

    //已看广告真实完成人次
    public int AdsTimeTodayRealFinish => data.AdsTimeTodayRealFinish;

    /// <summary>
    /// 看广告次数
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isFreeAd">是否免费广告 免费广告不计入 已看广告真实人次</param>
    public void AddTodayAdCount(ETVideoType type, bool isFreeAd)
    {
        // Every call adds to both the daily and the lifetime totals; free views skip only the real
        // count.
        data.AdsTimeToday++;
        data.AdTotalCount++;
        if (isFreeAd == false)
        {
            data.AdsTimeTodayReal++;
        }
        int typeInt = (int)type;
        if (!data.AdsTimeTodayDic.ContainsKey(typeInt))
        {
            data.AdsTimeTodayDic.Add(typeInt, 0);
        }
        data.AdsTimeTodayDic[typeInt]++;
    }

    //看广告真实完成次数
    public void AddTodayAdRealFinishCount()
    {
        data.AdsTimeTodayRealFinish++;
    }

    // 清空已看广告次数
    public void ClearTodayAdTime()
    {
        // AdTotalCount is left alone, so the lifetime total survives the daily reset.
        data.AdsTimeToday = 0;
        data.AdsTimeTodayReal = 0;
        data.AdsTimeTodayRealFinish = 0;
        data.AdsTimeTodayDic.Clear();
    }

    /// <summary>
    /// 获取已看广告的次数
    /// </summary>
    public int GetTodayAdCountByType(ETVideoType type)
    {
        int count = 0;
        data.AdsTimeTodayDic.TryGetValue((int)type, out count);
        return count;
    }

    /// <summary>
    /// 获取历史广告总数量
    /// </summary>
    public int GetAdTotalCount()
    {
        return data.AdTotalCount;
    }

    /// <summary>
    /// 当前升级道具广告等级
    /// </summary>
    public int CurUpgradePropAdLv => data.UpgradePropAdLv;

    /// <summary>
    /// 当前升级道具广告次数
    /// </summary>
    public int CurUpgradePropTimes => data.UpgradePropAdTimes;

    /// <summary>
    /// 增加升级道具广告次数
    /// </summary>
    public void Add1UpgradePropAdTimes()
    {
        int curLvUplimit = AdsCfgHelper.GetUpgradePropCfg(CurUpgradePropAdLv).CurLvUplimit;
        int maxAdLv = AdsCfgHelper.GetUpgradePropMaxLv();
        data.UpgradePropAdTimes++;
        // At the top level, views keep accumulating without turning into levels.
        if (CurUpgradePropAdLv == maxAdLv)
        {
            return;
        }
        else
        {
            CheckUpgradePropAdLv();
        }
    }

    /// <summary>
    /// 检查是否需要升级
    /// </summary>
    public void CheckUpgradePropAdLv()
    {
        int curLvUplimit = 1;
        int maxAdLv = AdsCfgHelper.GetUpgradePropMaxLv();
        // Each pass spends one level's limit and keeps the surplus: 9 views with limits 3 then 5
        // go to level 2 with 6 left, then to level 3 with 1 left, stopping at the max level.
        while (CurUpgradePropAdLv < maxAdLv)
        {
            curLvUplimit = AdsCfgHelper.GetUpgradePropCfg(CurUpgradePropAdLv).CurLvUplimit;
            // A non-positive limit halts leveling; without this check, a limit of 0 would raise
            // the level on every pass without spending any views.
            if (curLvUplimit <= 0)
            {
                return;
            }
            if (CurUpgradePropTimes >= curLvUplimit)
            {
                //升级
                data.UpgradePropAdTimes -= curLvUplimit;
                data.UpgradePropAdLv += 1;
            }
            else
            {
                break;
            }
        }
    }

    public Google.Protobuf.WellKnownTypes.Timestamp LastWatchUpgradePropTime => data.LastWatchUpgradePropTime;

    /// <summary>
    /// 更新升级道具时间
    /// </summary>
    public void UpdateLastWatchUpgradePropTime()
    {
        data.LastWatchUpgradePropTime = GameEntity.DateTime.Now.ToTimeStramp();
    }

    /// <summary>
    /// 重置道具CD；
    /// 升级次数归1级；
    /// </summary>
    public void ResetActGoblinCD()
    {
        // MinValue in UTC puts the last watch far in the past, so CanClickActGoblin passes at
        // once.
        data.LastWatchUpgradePropTime = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.MinValue.ToUniversalTime());
        data.UpgradePropAdTimes = 0;
        data.UpgradePropAdLv = 1;
    }

    public void AdjustActGoblinLv()
    {
        // Raises a stored level of 0 to 1, the level that ResetActGoblinCD starts from.
        if (data.UpgradePropAdLv == 0)
        {
            data.UpgradePropAdLv = 1;
        }
    }
}
