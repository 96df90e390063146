/*
 * Holds the Valentine's Day config tables in static dictionaries keyed by Lv and answers the
 * level, max-level and progress lookups the controller needs. Init must run first, because every
 * lookup reads the dictionaries it fills and they are null before then. Per-level lookups log an
 * error and return null for unknown levels. The "current" lookups walk rows from the end to find
 * the highest tier a rose count has reached. The max and current lookups take row order from
 * dictionary enumeration, so they assume each table lists levels in ascending order with ascending
 * thresholds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ValentinesDayCfgHelper
{
    private static Dictionary<int, Data_ValentinesDayPersonal> personalConfigDict;
    private static Dictionary<int, Data_ValentinesDayGlobal> globalConfigDict;
    /// <summary>
    /// Growth rows are read by list position in GetGlobalRoseCount, not by their Lv key.
    /// </summary>
    private static Dictionary<int, Data_ValentinesDayGrowthType> globalGrowthConfigDict;
    private static Dictionary<int, Data_ValentinesDayInvite> inviteConfigDict;

    // 常量配置
    public static Data_ValentinesDayConst constConfig { get; private set; }

    /// <summary>
    /// 初始化配置帮助类
    /// </summary>
    public static void Init(
        Data_ValentinesDayConst[] constConfigArray,
        Data_ValentinesDayPersonal[] personalConfigArray,
        Data_ValentinesDayGlobal[] globalConfigArray,
        Data_ValentinesDayGrowthType[] globalGrowthConfigArray,
        Data_ValentinesDayInvite[] inviteConfigArray
    )
    {
        // Index 0 throws on an empty const array, and each call to Init replaces every table.
        constConfig = constConfigArray[0]; // 常量表只有一行数据

        // 转换为字典提高查询效率
        personalConfigDict = personalConfigArray.ToDictionary(e => e.Lv);
        // Like the personal table above, ToDictionary throws if two rows share an Lv, so each
        // table needs unique levels.
        globalConfigDict = globalConfigArray.ToDictionary(e => e.Lv);
        globalGrowthConfigDict = globalGrowthConfigArray.ToDictionary(e => e.Lv);
        inviteConfigDict = inviteConfigArray.ToDictionary(e => e.Lv);
    }

    /// <summary>
    /// 根据等级获取个人装扮配置
    /// </summary>
    public static Data_ValentinesDayPersonal GetPersonalConfigByLevel(int level)
    {
        if (personalConfigDict.TryGetValue(level, out var config))
        {
            return config;
        }
        Debug.LogError($"没有Lv:{level}的情人节个人装扮配置！");
        return null;
    }

    /// <summary>
    /// 获取最大等级的个人装扮配置
    /// </summary>
    public static Data_ValentinesDayPersonal GetMaxLevelPersonalCfg()
    {
        // Returns the last row in enumeration order, or null when the table is empty. It is the
        // max level only if the rows are in ascending Lv order.
        return personalConfigDict.Values.LastOrDefault();
    }

    /// <summary>
    /// 获取所有个人装扮配置
    /// </summary>
    public static List<Data_ValentinesDayPersonal> GetAllPersonalConfig()
    {
        return personalConfigDict.Values.ToList();
    }

    /// <summary>
    /// 获取当前个人糖果对应的进度配置
    /// </summary>
    public static Data_ValentinesDayPersonal GetCurrentPersonalCfg()
    {
        int roseNum = GameEntity.DataCtrl.ValentinesDay.PersonalRoseCount;
        var list = personalConfigDict.Values.ToList();
        // Scans from the highest row down and returns the first threshold the count meets. For
        // example, with thresholds 10, 30 and 60, a count of 35 roses returns the 30 row, and a
        // count of 5 returns null.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (roseNum >= list[i].CandyCount)
            {
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据等级获取全服进度配置
    /// </summary>
    public static Data_ValentinesDayGlobal GetGlobalConfigByLevel(int level)
    {
        if (globalConfigDict.TryGetValue(level, out var config))
        {
            return config;
        }
        Debug.LogError($"没有Lv:{level}的情人节全服装扮配置！");
        return null;
    }

    /// <summary>
    /// 获取最大等级的全服进度配置
    /// </summary>
    public static Data_ValentinesDayGlobal GetMaxLevelGlobalCfg()
    {
        return globalConfigDict.Values.LastOrDefault();
    }

    /// <summary>
    /// 获取所有全服进度配置
    /// </summary>
    public static List<Data_ValentinesDayGlobal> GetAllGlobalConfig()
    {
        return globalConfigDict.Values.ToList();
    }

    public static Data_ValentinesDayGlobal GetCurrentGlobalCfg()
    {
        // Uses the same downward scan as GetCurrentPersonalCfg, but against the server-wide count.
        // GetGlobalReward turns the returned Lv into the reached level, using 0 when this returns
        // null.
        int roseNum = GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount;
        var list = globalConfigDict.Values.ToList();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (roseNum >= list[i].CandyCount)
            {
                return list[i];
            }
        }
        return null;
    }

    public static int GetGlobalGrowthMaxLevel()
    {
        // Returns the Lv of the last growth row, or 1 when the table is empty.
        return globalGrowthConfigDict.Values.LastOrDefault()?.Lv ?? 1;
    }

    public static int GetGlobalRoseCount(int level)
    {
        var list = globalGrowthConfigDict.Values.ToList();
        // level is a list position. Out-of-range values are logged and clamped to the first or
        // last row, which keeps the indexing below in range for a non-empty table.
        if(level < 0)
        {
            Debug.LogError($"Global Progress Level Error：{level}");
            level = 0;
        }
        else if (level >= list.Count)
        {
            Debug.LogError($"Global Progress Level Error：{level}");
            level = list.Count - 1;
        }
        // GlobalProgressType picks one of four threshold columns. Any other value is logged and
        // falls back to column 1.
        switch (GameEntity.DataCtrl.ValentinesDay.GlobalProgressType)
        {
            case 1:
                return list[level].CandyCount1;
            case 2:
                return list[level].CandyCount2;
            case 3:
                return list[level].CandyCount3;
            case 4:
                return list[level].CandyCount4;
            default:
                Debug.LogError($"Global Progress Type Error：{GameEntity.DataCtrl.ValentinesDay.GlobalProgressType}");
                return list[level].CandyCount1;
        }
    }

    /// <summary>
    /// 根据等级获取邀请奖励配置
    /// </summary>
    public static Data_ValentinesDayInvite GetInviteConfigByLevel(int level)
    {
        if (inviteConfigDict.TryGetValue(level, out var config))
        {
            return config;
        }
        Debug.LogError($"没有Lv:{level}的情人节邀请配置！");
        return null;
    }

    /// <summary>
    /// 获取最大等级数
    /// </summary>
    public static int GetInviteMaxLevel()
    {
        // Takes the max of the keys, so it does not depend on row order. It throws on an empty
        // table.
        return inviteConfigDict.Keys.Max();
    }

    /// <summary>
    /// 获取所有邀请奖励配置
    /// </summary>
    public static List<Data_ValentinesDayInvite> GetAllInviteConfig()
    {
        return inviteConfigDict.Values.ToList();
    }

}
