/*
 * Accessor over the saved FlipBoxData message. It covers today's flip count, the last flip time,
 * the last free flip time, a per-prop reward cache and a first-enter flag. Times are stored as
 * protobuf timestamps and converted to and from DateTime at this boundary.
 */
using System;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using Dortario.PB;

public class FlipBoxDataService
{
    private FlipBoxData data;

    public FlipBoxDataService(FlipBoxData d)
    {
        data = d;
    }

    public DateTime LastFreeFlipBoxTime => data.LastFreeTime.ToLocalDateTime();

    public void SetLastFreeFlipBoxTime(DateTime date)
    {
        data.LastFreeTime = date.ToTimeStramp();
    }

    //今日已翻箱子次数
    public int GetTodayAlreadyTimes()
    {
        return data.TodayFlipTime;
    }

    public void AddTodayAlreadyTimes()
    {
        // Each flip increments the count and stamps the server's current time as the last flip.
        data.TodayFlipTime++;
        data.LastFlipTime = GameEntity.DateTimeServer.Now.ToTimeStramp();
    }

    //重置当天已开启次数
    public void ResetTodayAlreadyTimes()
    {
        data.TodayFlipTime = 0;
        // MinValue marks that no flip has happened yet; the reset also raises the daily-times
        // recovered event.
        data.LastFlipTime = DateTime.MinValue.ToTimeStramp();
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.FlipBox_DailyTimeRecover);
    }

    public Timestamp GetLastFlipTime()
    {
        return data.LastFlipTime;
    }

    public void ClearCurrentRewardCache()
    {
        data.LastFlipRewardCache.Clear();
    }

    public void CacheCurrentReward(int prop, double num)
    {
        // A missing prop is seeded with 0 so the += below can add to it; for example, prop 3
        // cached with 10 and then 5 holds 15.
        if (!data.LastFlipRewardCache.ContainsKey(prop))
        {
            data.LastFlipRewardCache.Add(prop, 0);
        }

        data.LastFlipRewardCache[prop] += num;
    }

    /// <summary>
    /// 返回奖励缓存字典
    /// </summary>
    /// <returns></returns>
    public MapField<int, double> GetRewardCache()
    {
        // Returns the stored map itself, so changes made by callers change the saved data.
        return data.LastFlipRewardCache;
    }

    public void RefreshEnterFalse()
    {
        data.IsFirstEnter = false;
    }

    public bool IsFirstEnter()
    {
        return data.IsFirstEnter;
    }

    public void ResetIsFirstEnter()
    {
        data.IsFirstEnter = true;
    }
}
