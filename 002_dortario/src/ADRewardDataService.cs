/*
 * Keeps the ad-reward state: daily per-type bubble-ad counts, the diamond replenish and
 * extra-diamond popup counters, per-prop last-watch times, and a timed revenue multiplier whose
 * start and end are stored as timestamps in the wrapped ADRewardData. Bubble cooldowns live only
 * in an in-memory dictionary on this service, not in that data, so each new service starts with
 * none. All time checks read GameEntity.DateTime.Now and compare it with the stored stamps after
 * ToLocalDateTime.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Collections.Generic;

public class ADRewardDataService
{
    private ADRewardData data;

    /// <summary>
    /// Next moment each bubble type may show, as a GetLongTimeStamp value; a missing key means the
    /// bubble is ready now.
    /// </summary>
    private Dictionary<ETVideoType, double> BubbleNextShowTime;

    public ADRewardDataService(ADRewardData d)
    {
        data = d;
        BubbleNextShowTime = new Dictionary<ETVideoType, double>();
    }

    /// <summary>
    /// Daily reset that leaves the revenue timestamps and LastWatchADDic unchanged.
    /// </summary>
    public void ResetAdData()
    {
        data.TodayWatchBubbleAdCountDic.Clear();
        data.CurrShowBubbleIndex = -1;
        data.TodayReplenishDiamondCount = 0;
        data.ExtraDiamondFirstPopUpTimeStamp = 0;
        data.ExtraDiamondPopUpCount = 0;
        BubbleNextShowTime.Clear();
    }

    public int GetTodayWatchBubbleAdCountByType(ETVideoType type)
    {
        int value;
        if (data.TodayWatchBubbleAdCountDic.TryGetValue((int)type, out value)) return value;
        return 0;
    }

    /// <summary>
    /// Counts are keyed by the enum's int value, and the first watch of a type adds an entry of 1.
    /// </summary>
    public void AddTodayWatchBubbleAdCount(ETVideoType type)
    {
        if (data.TodayWatchBubbleAdCountDic.ContainsKey((int)type))
            data.TodayWatchBubbleAdCountDic[(int)type]++;
        else
            data.TodayWatchBubbleAdCountDic.Add((int)type, 1);
    }

    /// <summary>
    /// 获取当前看气泡广告的轮数
    /// 轮数从0开始计算
    /// 刷新次数为5的倍数则代表新的一轮开始 反之为上一轮次数
    /// </summary>
    public int GetThisRoundWatchGoldAdCount(bool isAct = false)
    {
        ETVideoType watchBubbleType = isAct ? ETVideoType.CoinActivity : ETVideoType.Coin;
        int currWatchCount = GetTodayWatchBubbleAdCountByType(watchBubbleType);
        // Position within the current round of five: 12 watches gives 2, and 10 gives 0, which
        // means a new round has begun.
        int ReMainder = currWatchCount % 5;
        return ReMainder;
    }

    public int GetCurrShowBubbleIndex()
    {
        return data.CurrShowBubbleIndex;
    }

    public void SetCurrShowBubbleIndex(int index)
    {
        data.CurrShowBubbleIndex = index;
    }

    public int GetTodayReplenishDiamondCount()
    {
        return data.TodayReplenishDiamondCount;
    }

    public bool TodayIsCanUseDiamondReplenish()
    {
        // Allowed only while the count is below the configured daily limit, so a limit of 3
        // permits counts 0, 1 and 2.
        return data.TodayReplenishDiamondCount < AdsCfgHelper.GetEverydayReplenishCountLimit();
    }

    public void AddReplenishDiamondCount()
    {
        data.TodayReplenishDiamondCount++;
    }

    public long GetExtraDiamondFirstPopUpTimeStamp()
    {
        return data.ExtraDiamondFirstPopUpTimeStamp;
    }

    public int GetExtraDiamondPopUpCount()
    {
        return data.ExtraDiamondPopUpCount;
    }

    public void AddExtraDiamondPopUpCount()
    {
        data.ExtraDiamondPopUpCount++;
    }

    public void SetExtraDiamondFirstPopUpTimeStamp()
    {
        // Stored as a long from GetLongTimeStamp, unlike the revenue stamps, which use
        // ToTimeStramp.
        data.ExtraDiamondFirstPopUpTimeStamp = (long)TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }

    public void ResetExtraDiamondPopUpCount()
    {
        data.ExtraDiamondPopUpCount = 0;
    }

    /// <summary>
    /// 获取双倍收益结束时间
    /// </summary>
    public DateTime GetOnlineRevenueEndTime()
    {
        return data.DoubleRevenueEndTimeStamp.ToLocalDateTime();
    }

    /// <summary>
    /// 获取双倍收益计时
    /// </summary>
    public TimeSpan GetOnlineRevenueCountDownTimeSpan()
    {
        return GetOnlineRevenueEndTime() - GameEntity.DateTime.Now;
    }

    /// <summary>
    /// 是否正在放双倍收益
    /// </summary>
    public bool IsOpenningOnlineRevenue()
    {
        return GameEntity.DateTime.Now < GetOnlineRevenueEndTime();
    }

    /// <summary>
    /// 获取当前倍率
    /// 进行中时返回配置倍率乘科技加成
    /// 未进行时返回0
    /// </summary>
    public float GetRevenueMultiple()
    {
        //双倍收益活动进行中
        if (IsOpenningOnlineRevenue())
        {
            float coinNum = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff1);
            // A buff effect of 0 counts as 1, so a config multiple of 2 gives 2 with no buff and 3
            // with a buff of 1.5.
            return AdsCfgHelper.GetOnlineRevenueMultiple() * (coinNum == 0 ? 1 : coinNum);
        }
        else
        {
            // 0, not 1, signals that no multiplier is running.
            return 0;
        }
    }

    public float GetRevenueMultipleOnNotOpenDoubleRevenue()
    {
        float coinNum = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff1);
        return AdsCfgHelper.GetOnlineRevenueMultiple() * (coinNum == 0 ? 1 : coinNum);
    }

    /// <summary>
    /// 开启双倍收益
    /// </summary>
    public void OpenOnlineRevenue()
    {
        float duration = AdsCfgHelper.GetOnlineRevenueDuration();  //持续时间
        DateTime endTime = data.DoubleRevenueEndTimeStamp.ToLocalDateTime();
        //结束时间如果小于当前 那么重新设定开启时间和结束时间
        if (endTime <= GameEntity.DateTime.Now)
        {
            // An expired window restarts at now, so no leftover time is carried over.
            data.DoubleRevenueStartTimeStamp = GameEntity.DateTime.Now.ToTimeStramp();
            data.DoubleRevenueEndTimeStamp = GameEntity.DateTime.Now.AddSeconds(duration).ToTimeStramp();
        }
        else  //否则累计新的持续时间
        {
            // Only the end moves: 300 s left plus a 600 s duration leaves 900 s, and the start
            // stamp keeps its earlier value.
            data.DoubleRevenueEndTimeStamp = endTime.AddSeconds(duration).ToTimeStramp();
        }
    }

    /// <summary>
    /// 调整收益时间
    /// </summary>
    public void FixRevenueTime()
    {
        // Each run moves both stamps back eight hours, so two runs shift them by sixteen.
        data.DoubleRevenueStartTimeStamp = (data.DoubleRevenueStartTimeStamp.ToLocalDateTime().AddHours(-8).ToTimeStramp());
        data.DoubleRevenueEndTimeStamp = (data.DoubleRevenueEndTimeStamp.ToLocalDateTime().AddHours(-8).ToTimeStramp());
    }

    /// <summary>
    /// 是否可以继续观看广告累计时间
    /// </summary>
    public bool IsCanWatchOnlineAd()
    {
        // Remaining time is negative after expiry, so this is true then too; it turns false once
        // stacked time reaches the configured maximum.
        return (data.DoubleRevenueEndTimeStamp.ToLocalDateTime() - GameEntity.DateTime.Now).TotalSeconds < AdsCfgHelper.GetOnlineRevenueDurationMaxSeconds();
    }

    /// <summary>
    /// 获取上次观看各类广告的时间
    /// </summary>
    public DateTime GetLastWatchADTime(int propId)
    {
        // DateTime.MinValue for a prop never watched, so any cooldown measured from it has already
        // passed.
        if (!data.LastWatchADDic.ContainsKey(propId))
            return DateTime.MinValue;
        return (data.LastWatchADDic[propId]).ToLocalDateTime();
    }

    /// <summary>
    /// 设置上次观看各类广告的时间
    /// </summary>
    public void SetLastWatchADTime(int propId, DateTime dateTime)
    {
        data.LastWatchADDic[propId] = dateTime.ToTimeStramp();
    }

    public double GetBubbleNextShowTime(ETVideoType type)
    {
        if (BubbleNextShowTime.ContainsKey(type))
        {
            return BubbleNextShowTime[type];
        }
        // With no entry the current time is returned, which makes IsBubbleCDReady true.
        return TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }

    public void SetBubbleNextShowTime(ETVideoType type, double timeStamp)
    {
        if (BubbleNextShowTime != null)
        {
            BubbleNextShowTime[type] = timeStamp;
        }
    }

    public void AddBubbleNextShowTime(ETVideoType type, int bubbleCountDown)
    {
        // The cooldown is counted from now, not from the previous show time.
        var nextShowTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now.AddSeconds(bubbleCountDown));
        SetBubbleNextShowTime(type, nextShowTime);
    }

    public bool IsBubbleCDReady(ETVideoType type)
    {
        return TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now) >= GetBubbleNextShowTime(type);
    }

    public void ClearBubbleNextShowTime()
    {
        if (BubbleNextShowTime != null)
        {
            BubbleNextShowTime.Clear();
        }
    }
}
