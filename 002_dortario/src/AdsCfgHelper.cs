/*
 * Holds the ad configuration tables in static lookups and answers questions about them: reward
 * values, cooldown tiers, daily count limits, display strings and cooldowns for buying with ads.
 * Init must run once before any getter, because every lookup reads the dictionaries and the Const
 * row it fills. Most getters combine a config row with live game state read through GameEntity,
 * such as today's watch count, the no-ads purchase flag, device profit and technology buff values.
 * GetAdShowInfo ties these together: it picks a cooldown tier from the config and asks
 * IsAdCountInLimit whether the daily cap still allows another ad.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public static class AdsCfgHelper
{
    /// <summary>
    /// Single constants row taken from the first element of the array given to Init; it stays null
    /// until Init has run.
    /// </summary>
    public static Data_Ads_Const Const;
    
    // Max ad count：999999
    private const int MAX_AD_LIMIT = 999999;
    /// <summary>
    /// Keyed by ad type; its keys are also the set of types that IsAllAdArriveLimitCount checks.
    /// </summary>
    private static Dictionary<ETVideoType, Data_Ads> m_adsCfg = new Dictionary<ETVideoType, Data_Ads>(); 
    private static Dictionary<ETVideoType, Data_AdsLimit> m_adsLimitCfg = new Dictionary<ETVideoType, Data_AdsLimit>();
    /// <summary>
    /// Kept in input array order; index lv - 1 holds the row for level lv.
    /// </summary>
    private static List<Data_Ads_UpgradeProp> m_adsUpgradePropCfg = new List<Data_Ads_UpgradeProp>();
    /// <summary>
    /// Keyed by the mapped award prop id rather than the raw ID column; see Init and GetAdsBuyCfg.
    /// </summary>
    private static Dictionary<PropsIdEnum, Data_Ads_Buy> m_adsBuyCfg = new Dictionary<PropsIdEnum, Data_Ads_Buy>();
    
    /// <summary>
    /// Fills the lookups with Dictionary.Add, so a duplicate id in any keyed table throws, and a
    /// second call throws too because nothing is cleared first. An empty constCfg array throws when
    /// element 0 is read.
    /// </summary>
    public static void Init(Data_Ads_Const[] constCfg, Data_Ads[] adsCfg, Data_AdsLimit[] adsLimitCfg, 
        Data_Ads_UpgradeProp[] adsUpgreadPropCfg, Data_Ads_Buy[] adsBuyCfg)
    {
        Const = constCfg[0];
        
        foreach (var adCfg in adsCfg)
        {
            m_adsCfg.Add(adCfg.id, adCfg);
        }

        foreach (var limitCfg in adsLimitCfg)
        {
            m_adsLimitCfg.Add(limitCfg.id, limitCfg);
        }

        foreach (var limitCfg in adsUpgreadPropCfg)
        {
            m_adsUpgradePropCfg.Add(limitCfg);
        }

        foreach (var buyCfg in adsBuyCfg)
        {
            var id = buyCfg.ID;
            // Buy rows are re-keyed through GamePropCfgHelper.GetAwardPropID; GetAdsBuyCfg applies
            // the same mapping to its argument, so both sides of a lookup land on the same key.
            id = (PropsIdEnum)GamePropCfgHelper.GetAwardPropID((int)id);
            m_adsBuyCfg.Add(id, buyCfg);
        }
    }

    #region Ad Const
        
    public static int[] GetBubbleRoundGroup()
    {
        return Const.BubbleAdRoundGroup;
    }
    
    public static int GetBubbleDurationSeconds()
    {
        return Const.BubbleAdDuration;
    }
    
    public static int GetBubbleCDSeconds()
    {
        return Const.BubbleAdCD;
    }

    public static int GetWatchGoldAdCanReceiveGemCount()
    {
        return Const.WatchGoldGetGemCount;
    }
    
    /// <summary>
    /// 每日补充钻石总获取数量上限
    /// </summary>
    public static int GetReplenishDiamondCountLimit()
    {
        return Const.ReplenishDiamondCountLimit;
    }
    
    /// <summary>
    /// 每日补充钻石次数上限
    /// </summary>
    public static int GetEverydayReplenishCountLimit()
    {
        return Const.EverydayReplenishCountLimit;
    }

    public static int GetExtraDiamondCount()
    {
        return Const.ExtraDiamondCount;
    }
    
    public static float GetExtraDiamondPopUpProbability()
    {
        return Const.ExtraDiamondPopUpProbability;
    }

    public static (int, int) GetExtraPopUpCountLimitInfo()
    {
        // ExtraPopUpCountLimit needs at least two elements; GetExtraDiamondLeftTimeSeconds uses
        // the first as a window length multiplied by 60 * 60.
        return (Const.ExtraPopUpCountLimit[0], Const.ExtraPopUpCountLimit[1]);
    }

    public static float GetExtraDiamondLeftTimeSeconds()
    {
        // First popup timestamp plus Item1 * 3600 minus now: with Item1 = 24 and a popup 20 hours
        // ago this gives 14400. The value is not clamped, so it goes negative once the window has
        // passed.
        return (float)(GameEntity.DataCtrl.ADReward.GetExtraDiamondFirstPopUpTimeStamp() + 
                       GetExtraPopUpCountLimitInfo().Item1 * 60 * 60 - TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now));
    }
        
    #endregion
    
    public static Data_Ads GetAdCfg(ETVideoType type)
    {
        if (m_adsCfg.ContainsKey(type))
        {
            return m_adsCfg[type];
        }

        return null;
    }

    /// <summary>
    /// Returns whether today's cap still allows another ad together with the cooldown seconds for
    /// the current tier, or (false, -1) when the type has no config or its count and cooldown
    /// arrays differ in length. The no-ads purchase switches both arrays to the _NoAd columns.
    /// </summary>
    public static (bool, int) GetAdShowInfo(ETVideoType type, int curVideoCount, bool isRemoveAd)
    {
        var cfg = GetAdCfg(type);
        if (cfg == null) return (false, -1);

        var times = isRemoveAd ? cfg.AdsNumbers_NoAd : cfg.AdsNumbers;
        var cdSeconds = isRemoveAd ? cfg.AdsCD_NoAd : cfg.AdsCD;
        
        if (times.Length != cdSeconds.Length)
        {
            Debug.LogError($"AdsCfg Data error , isRemoveAd:{isRemoveAd}");
            return (false, -1);
        }
        
        // The first i whose threshold exceeds curVideoCount wins, otherwise the last tier. With
        // times [3, 6, 10] and cooldowns [30, 60, 120], a count of 4 gives index 1 and 60 seconds,
        // and a count of 12 falls through to 120; the last threshold is never compared.
        var index = times.Length - 1;
        for (var i = 0; i < times.Length - 1; i++)
        {
            if (curVideoCount < times[i])
            {
                index = i;
                break;
            }
        }

        return (IsAdCountInLimit(type), cdSeconds[index]);
    }

    /// <summary>
    /// Convenience overload that reads today's count for the type and the no-ads flag from the
    /// saved game data.
    /// </summary>
    public static (bool, int) GetAdShowInfo(ETVideoType type)
    {
        var todayAdCount = GameEntity.DataCtrl.AdData.GetTodayAdCountByType(type);
        var isRemoveAd = GameEntity.DataCtrl.StoreData.IsNoAd;
        
        return GetAdShowInfo(type, todayAdCount, isRemoveAd);
    }

    #region 具体广告数值
    
    public static (float, float) GetEmployeeUpSpeedMultipleAndDuration() // (multiple,duration)
    {
        Data_Ads adCfg = GetAdCfg(ETVideoType.speed);
        // Index 0 is the speed multiple and index 1 its duration; GetAdRewardCountStr reads the
        // same index 1 for the speed label.
        return (adCfg.RewardParam[0], adCfg.RewardParam[1]);
    }

    public static float GetOnlineRevenueDuration()
    {
        // Base duration scaled by the Buff5 technology effect value.
        var level = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff5);
        return Const.OnlineRevenueDuration * level;
    }

    public static double GetOnlineRevenueDurationMaxSeconds()
    {
        return Const.OnlineDurationMaxSeconds;
    }

    public static float GetOnlineRevenueMultiple()
    {
        return Const.OnlineRevenueMultiple;
    }
    
    #endregion
    
    /// <summary>
    /// False when the type has no ad config; otherwise defers to the unlock state of the system
    /// that the config names.
    /// </summary>
    public static bool IsADSystemUnlock(ETVideoType type)
    {
        var curAdCfg = GetAdCfg(type);
        if (curAdCfg == null)
        {
            return false;
        }

        return GameEntity.SystemCtrl.IsSystemUnlock(curAdCfg.SystemType);
    }
    
    #region 广告数量上限
    public static Data_AdsLimit GetAdLimitCfg(ETVideoType type)
    {
        if (m_adsLimitCfg.ContainsKey(type))
        {
            return m_adsLimitCfg[type];
        }

        return null;
    }
    
    /// <summary>
    /// A missing limit row logs an error and, like a configured -1, yields MAX_AD_LIMIT.
    /// </summary>
    public static int GetAdLimitCount(ETVideoType type, bool isRemoveAd)
    {
        var adLimitCfg = GetAdLimitCfg(type);
        
        if (adLimitCfg == null)
        {
            Debug.LogError($"Data_AdsLimit do not contain type:{type}");
            return MAX_AD_LIMIT;
        }

        var limit = isRemoveAd ? adLimitCfg.LimitCount_RemoveAds : adLimitCfg.LimitCount;

        return limit != -1 ? limit : MAX_AD_LIMIT;
    }
    
    public static bool IsAdCountInLimit(ETVideoType type)
    {
        var limit = GetAdLimitCount(type, GameEntity.DataCtrl.StoreData.IsNoAd);
        // Strictly less than: once today's count equals the limit, no more ads of this type are
        // allowed.
        return GameEntity.DataCtrl.AdData.GetTodayAdCountByType(type) < limit;

    }

    /// <summary>
    /// True only if no configured ad type is still under its daily limit; with no ad configs at all
    /// it returns true.
    /// </summary>
    public static bool IsAllAdArriveLimitCount()
    {
        foreach (var type in m_adsCfg.Keys)
        {
            var isInlimit = IsAdCountInLimit(type);
            if (isInlimit)
            {
                return false;
            }
        }

        return true;
    }
    
    #endregion

    #region 将视频数据转换为string用于展示

    /// <summary>
    /// A missing config logs an error and returns an empty string rather than null.
    /// </summary>
    public static string GetBubbleIconPath(ETVideoType type)
    {
        var cfg = GetAdCfg(type);
        if (cfg == null)
        {
            Debug.LogError($"没有该类型的气泡广告配置，Type:{type}");
            return "";
        }

        return cfg.BubbleIconPath;
    }
    
    /// <summary>
    /// Builds the short reward label shown for an ad, with formatting chosen per type; a missing
    /// config or a type not listed in the switch logs an error and returns an empty string.
    /// </summary>
    public static string GetAdRewardCountStr(ETVideoType type)
    {
        var cfg = GetAdCfg(type);
        if (cfg == null)
        {
            Debug.LogError($"没有该类型的气泡广告配置，Type:{type}");
            return "";
        }

        string result = "";
        switch (type)
        {
            // 投资奖励
            case ETVideoType.invest_cash:
            case ETVideoType.invest_cash_1:
                result = "+" + UnitUtils.ConvertCurrencyFormat(GetInvestCashCount(), 2, false, false);
                break;
            
            // 加速奖励
            case ETVideoType.speed:
                // RewardParam values are multiplied by 60 before being passed to the TimeS
                // language entry; speed reads the duration at index 1, employee reads index 0.
                result = GameEntity.LanguageCtrl.GetById( "TimeS", cfg.RewardParam[1] * 60f, false);
                break;
            
            // 招聘奖励
            case ETVideoType.employee:
                result = GameEntity.LanguageCtrl.GetById( "TimeS", cfg.RewardParam[0] * 60f, false);
                break;
            
            // 补充钻石
            case ETVideoType.gem:
                result = $"+{cfg.RewardParam[1]}";
                break;
            
            // 采铲子奖励
            case ETVideoType.shovel:
                result = $"+{cfg.RewardParam[1]}";
                break;
            
            // 券
            case ETVideoType.ticket:
                result = $"+{cfg.RewardParam[1]}";
                break;

            // 皮肤礼包
            case ETVideoType.ws_supervisor_adpack_2:
            case ETVideoType.ws_supervisor_adpack_3:
                BaseRewardItem tmpItem = BaseRewardItem.CreateByRewardId((int)cfg.RewardParam[0],cfg.RewardParam[1]);
                // The shown count is never below 1, even if the reward item reports less.
                double count = Math.Max(1d, tmpItem.AwardPropCount);
                result = $"+{UnitUtils.ConvertCurrencyFormatDynamic(count, false, true)}";
                break;
            
            default:
                Debug.LogError($"未实现获取该类型的奖励数量字符逻辑，Type:{type}");
                break;
        }

        return result;
    }
    #endregion

    #region 即时投资累计赚取现金 （核心货币）

    /// <summary>
    /// Activity terrain uses its own formula. Otherwise the result is the per-minute profit of all
    /// devices times RewardParam[1] of the invest_cash config times the Buff9 effect: 1000 per
    /// minute, a parameter of 5 and an effect of 1.2 give 6000. A missing config returns 0.
    /// </summary>
    public static double GetInvestCashCount() // 核心货币单位
    {
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            return GetActivityInvestCashCount();
        }

        var instantInvestCfg = GetAdCfg(ETVideoType.invest_cash);
        if (instantInvestCfg == null)
        {
            return 0;
        }
        var moneyCount = GameEntity.Device.GetProfitPerMinuteSum(); // 挖矿机器每分钟产出
        var moneyCountForShowLuck = moneyCount * instantInvestCfg.RewardParam[1] * 
                                    TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff9);
        return moneyCountForShowLuck;
    }

    public static double GetActivityInvestCashCount()
    {
        var instantInvestCfg = GetAdCfg(ETVideoType.invest_cash_1);
        if (instantInvestCfg == null)
        {
            return 0;
        }

        // The floor is three times the activity device upgrade cost, scaled by Buff9, and the
        // result is the larger of this floor and auto profit per minute times Buff9 times
        // RewardParam[1]. A cost of 100 with effect 1 sets a floor of 300, so a profit-based 100
        // is raised to 300.
        var lowLimit = GameEntity.Device.GetActDeviceUpgradeCost() *
                        TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff9) * 3d;

        var moneyCountForShowLuck = GameEntity.Device.GetAutoProfitPerMinuteSum() *
                                    TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff9) *
                                    instantInvestCfg.RewardParam[1];
        return (moneyCountForShowLuck > lowLimit) ? moneyCountForShowLuck : lowLimit;
    }

    #endregion
    
    #region 每日广告解锁与跳过
    
    public static Data_Ads_UpgradeProp GetUpgradePropCfg(int lv)
    {
        // Levels are 1-based: lv 1 reads index 0, valid levels run from 1 to GetUpgradePropMaxLv,
        // and anything else throws.
        return m_adsUpgradePropCfg[lv - 1];
    }

    public static int GetUpgradePropMaxLv()
    {
        return m_adsUpgradePropCfg.Count;
    }
    
    public static int GetLvMaxTimes(int lv)
    {
        return GetUpgradePropCfg(lv).CurLvUplimit;
    }

    public static int GetLvSkipCost(int lv)
    {
        return GetUpgradePropCfg(lv).Cost2Skip;
    }
        
    #endregion
    
    #region 每日免费次数福利购买逻辑
    
    /// <summary>
    /// Maps the prop id the same way Init did before the lookup; a miss logs an error and returns
    /// null.
    /// </summary>
    public static Data_Ads_Buy GetAdsBuyCfg(PropsIdEnum propsIdEnum)
    {
        propsIdEnum = (PropsIdEnum)GamePropCfgHelper.GetAwardPropID((int)propsIdEnum);
        if (!m_adsBuyCfg.TryGetValue(propsIdEnum, out var cfg))
        {
            Debug.LogError($"不存在PropsIdEnum为{propsIdEnum}的Data_Ads_Buy配置");
        }

        return cfg;
    }

    /// <summary>
    /// Last watch time for the award prop plus ADCDMinutes, minus now, clamped at 0: watched at
    /// 10:00 with a 30 minute cooldown, at 10:20 it returns 600. A missing config returns
    /// double.MaxValue, so the cooldown never appears finished.
    /// </summary>
    public static double GetAdsBuyLeftSeconds(PropsIdEnum propsIdEnum)
    {
        var cfg = GetAdsBuyCfg(propsIdEnum);
        if (cfg == null)
            return double.MaxValue;
        var awardId = cfg.GetAwardPropID();
        return Math.Clamp((GameEntity.DataCtrl.ADReward.GetLastWatchADTime(awardId).AddMinutes(cfg.ADCDMinutes) - GameEntity.DateTime.Now).TotalSeconds,0,double.MaxValue);
    }

    public static bool CanInvestorAdditiveDiamond()
    {
        // The Buff2 technology effect value is passed straight to RandomUtils.GetRandomBool to
        // decide the result.
        var adBonus = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff2);
        var result = RandomUtils.GetRandomBool(adBonus);

        return result;
    }
    
    #endregion

}
