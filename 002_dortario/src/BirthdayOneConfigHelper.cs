/*
 * Loads the birthday activity's config tables once and answers lookups from the rest of the game.
 * Init takes every table and fills a static lookup for each feature: pass, task, lottery, pack,
 * submit (with token packs) and sign-in. All getters read that shared static state, so Init must
 * run before any of them. Lookups by ID log an error and return null when the ID is absent, and
 * most list getters return values in the dictionaries' enumeration order.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

public static class BirthdayOneConfigHelper
{
    /// <summary>
    /// First row of the constant table, assigned only by Init.
    /// </summary>
    public static Data_BirthdayOneConst Const { get; private set; }

    /// <summary>
    /// Reads index 0 of the two constant arrays, so an empty constant table throws here. The
    /// lottery step also throws on an empty reward table. The submit dictionaries stay null until
    /// this runs, so their getters throw if called first.
    /// </summary>
    public static void Init(Data_BirthdayOneConst[] constConfigArray, Data_BirthdayOnePass[] passConfigArray,
        Data_BirthdayOneTask[] taskConfigArray, Data_BirthdayOneLotteryItem[] lotteryItemConfigArray,
        Data_BirthdayOneLotteryReward[] lotteryRewardConfigArray, Data_BirthdayOnePack[] packConfigArray,
        Data_BirthdayOneSubmitConst[] constSubmit, Data_BirthdayOneSubmitPersonal[] personalConfigArray, Data_BirthdayOneSubmitGlobal[] globalConfigArray, Data_BirthdayOneSubmitGrowType[] globalGrowthConfigArray,
        Data_BirthdayOneTokenPack[] tokenPackCfgs, Data_BirthdayOneSignIn[] signInCfg)
    {
        Const = constConfigArray[0];
        InitPass(passConfigArray);
        InitTask(taskConfigArray);
        InitLottery(lotteryItemConfigArray, lotteryRewardConfigArray);
        InitPack(packConfigArray);
        InitSubmit(constSubmit, personalConfigArray, globalConfigArray, globalGrowthConfigArray, tokenPackCfgs);
        InitSignIn(signInCfg);
    }

    #region 抽奖（抽奖 & 累抽）

    /// <summary>
    /// Lottery item rows keyed by Id; on a repeated Id the first row stays and the later one is
    /// only logged.
    /// </summary>
    private static readonly Dictionary<int, Data_BirthdayOneLotteryItem> lotteryItemConfigDict = new();

    private static readonly Dictionary<int, Data_BirthdayOneLotteryReward> lotteryRewardConfigDict = new();

    private static void InitLottery(Data_BirthdayOneLotteryItem[] lotteryItemConfigArray,
        Data_BirthdayOneLotteryReward[] lotteryRewardConfigArray)
    {
        foreach (var config in lotteryItemConfigArray)
        {
            if (!lotteryItemConfigDict.TryAdd(config.Id, config))
            {
                Debug.LogError($"新年活动抽奖配置表中存在重复ID:{config.Id}的配置！");
            }
        }

        foreach (var config in lotteryRewardConfigArray)
        {
            if (!lotteryRewardConfigDict.TryAdd(config.Id, config))
            {
                Debug.LogError($"新年活动累抽奖励配置表中存在重复ID:{config.Id}的配置！");
            }
        }

        // Taken from array order, not sorted by Id, so the table's row order decides which rows
        // are first and last.
        FirstLotteryTotalItem = lotteryRewardConfigArray[0];
        LastLotteryTotalItem = lotteryRewardConfigArray[^1];
    }

    public static Data_BirthdayOneLotteryReward FirstLotteryTotalItem { get; private set; }
    public static Data_BirthdayOneLotteryReward LastLotteryTotalItem { get; private set; }

    /// <summary>
    /// Keys here and Values in GetAllLotteryWeight come from the same dictionary, which has no
    /// removals, so index i of both lists refers to the same lottery item.
    /// </summary>
    public static List<int> GetAllLotteryItemConfigId() => lotteryItemConfigDict.Keys.ToList();

    public static Data_BirthdayOneLotteryItem GetLotteryItemConfigById(int configId)
    {
        // On a miss, config is left at its default (null) and returned after the log, so callers
        // must handle null.
        if (!lotteryItemConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动抽奖配置！");
        }

        return config;
    }

    public static List<int> GetAllLotteryWeight() => lotteryItemConfigDict.Values.Select(a => a.RewardWeight).ToList();

    public static IEnumerable<int> GetAllLotteryRewardConfigId() => lotteryRewardConfigDict.Keys;

    /// <summary>
    /// Same miss behaviour as GetLotteryItemConfigById: logs, then returns null.
    /// </summary>
    public static Data_BirthdayOneLotteryReward GetLotteryRewardConfigById(int configId)
    {
        if (!lotteryRewardConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动累抽奖励配置！");
        }

        return config;
    }
    #endregion

    #region 礼包配置

    private static readonly Dictionary<int, Data_BirthdayOnePack> packConfigDict = new();

    private static void InitPack(Data_BirthdayOnePack[] packConfigArray)
    {
        foreach (var config in packConfigArray)
        {
            if (!packConfigDict.TryAdd(config.Id, config))
            {
                Debug.LogError($"新年活动礼包配置表中存在重复ID:{config.Id}的配置！");
            }
        }
    }

    public static int PackConfigCount => packConfigDict.Count;

    public static List<int> GetAllPackConfigId() => packConfigDict.Keys.ToList();

    public static Data_BirthdayOnePack GetPackConfigById(int configId)
    {
        if (!packConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动礼包配置！");
        }

        return config;
    }
    
    /// <summary>
    /// Linear scan comparing each row's Paytag string with the enum member's name; returns the
    /// first match, or null when none matches.
    /// </summary>
    public static Data_BirthdayOnePack GetPackConfigByPayTag(StoreProductEnum payTag)
    {
        return packConfigDict.Values.FirstOrDefault(cfg => cfg.Paytag == payTag.ToString());
    }
    #endregion
    #region 通行证

    /// <summary>
    /// Keyed by Level rather than an Id, so "config Id" in the pass getters below means a level
    /// number.
    /// </summary>
    private static readonly Dictionary<int, Data_BirthdayOnePass> passConfigDict = new();

    private static void InitPass(Data_BirthdayOnePass[] passConfigArray)
    {
        foreach (var config in passConfigArray)
        {
            if (!passConfigDict.TryAdd(config.Level, config))
            {
                Debug.LogError($"新年活动通行证配置表中存在重复ID:{config.Level}的配置！");
            }
        }
    }

    public static int PassConfigCount => passConfigDict.Count;

    /// <summary>
    /// Returns levels, because the dictionary is keyed by Level.
    /// </summary>
    public static List<int> GetAllPassConfigId() => passConfigDict.Keys.ToList();

    public static Data_BirthdayOnePass GetPassConfigById(int configId)
    {
        if (!passConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动通行证配置！");
        }

        return config;
    }

    public static int GetPassMaxLevel()
    {
        // Enumerable.Max throws InvalidOperationException when the pass table is empty.
        return passConfigDict.Values.Max(x => x.Level);
    }

    public static int GetPassMaxExp()
    {
        // Largest ExpToNextLevel of any level, not a total across levels.
        return passConfigDict.Values.Max(x => x.ExpToNextLevel);
    }

    #endregion
    #region 签到
    /// <summary>
    /// Sign-in rows keyed by Id.
    /// </summary>
    private static Dictionary<int, Data_BirthdayOneSignIn> dic = new Dictionary<int, Data_BirthdayOneSignIn>();

    public static void InitSignIn(Data_BirthdayOneSignIn[] dataList)
    {
        foreach (var item in dataList)
        {
            // A repeated Id is skipped without logging, unlike the other tables, and the first row
            // wins.
            if (!dic.ContainsKey(item.Id))
            {
                dic.Add(item.Id, item);
            }
        }
    }

    public static int[] GetAllSignInRewardIds()
    {
        return dic.Keys.ToArray();
    }

    /// <summary>
    /// 根据ID获取登录奖励配置
    /// </summary>
    /// <param name="id">.登录奖励配置ID</param>
    /// <returns>登录奖励配置</returns>
    public static Data_BirthdayOneSignIn GetSignInRewardCfgByID(int id)
    {
        if (!dic.TryGetValue(id, out var result))
        {
            Debug.LogError("Error cannot find loginReward cfg id:" + id);
        }

        return result;
    }

    /// <summary>
    /// 获取登录奖励实际天数列表
    /// 实际上连续登录天数是7天循环 1-2-3-4-5-6-7
    /// </summary>
    /// <returns></returns>
    public static int[] GetRealDayArray()
    {
        // Fixed seven-day cycle; it does not read the sign-in table, so it stays seven entries
        // long whatever the table holds.
        return new[] { 1, 2, 3, 4, 5, 6, 7 };
    }
    #endregion
    #region 投喂
    public static Data_BirthdayOneSubmitConst constConfig { get; private set; }

    public static void InitSubmit(Data_BirthdayOneSubmitConst[] constSubmit,
        Data_BirthdayOneSubmitPersonal[] personalConfigArray, Data_BirthdayOneSubmitGlobal[] globalConfigArray, Data_BirthdayOneSubmitGrowType[] globalGrowthConfigArray, Data_BirthdayOneTokenPack[] tokenPackCfgs)
    {
        // Unlike the TryAdd loops, ToDictionary throws ArgumentException on a repeated key, so a
        // duplicate Lv or Id stops the rest of this method.
        constConfig = constSubmit[0];
        personalConfigDict = personalConfigArray.ToDictionary(e => e.Lv);
        globalConfigDict = globalConfigArray.ToDictionary(e => e.Lv);
        globalGrowthConfigDict = globalGrowthConfigArray.ToDictionary(e => e.Lv);
        tokenPackCfgDic = tokenPackCfgs.ToDictionary(e => e.Id);
    }

    /// <summary>
    /// Null until InitSubmit assigns it.
    /// </summary>
    private static Dictionary<int, Data_BirthdayOneSubmitPersonal> personalConfigDict;

    /// <summary>
    /// 根据等级获取个人糖果等级配置
    /// </summary>
    public static Data_BirthdayOneSubmitPersonal GetPersonalConfigByLevel(int level)
    {
        if (personalConfigDict.TryGetValue(level, out var config))
        {
            return config;
        }

        Debug.LogError($"没有Lv:{level}的情人节个人装扮配置！");
        return null;
    }

    public static Data_BirthdayOneSubmitPersonal GetMaxLevelPersonalCfg()
    {
        // Last value the dictionary enumerates, or null for an empty table.
        return personalConfigDict.Values.LastOrDefault();
    }

    public static List<Data_BirthdayOneSubmitPersonal> GetAllPersonalConfig()
    {
        return personalConfigDict.Values.ToList();
    }

    /// <summary>
    /// 根据服务器献给的XX糖果数获取当前n级
    /// </summary>
    /// <returns></returns>
    public static Data_BirthdayOneSubmitPersonal GetCurrentPersonalCfg()
    {
        // Picks the highest tier the player has reached by count.
        int roseCount = GameEntity.DataCtrl.BirthdayOne.PersonalRoseCount;
        List<Data_BirthdayOneSubmitPersonal> ls = personalConfigDict.Values.ToList();
        // Walks from the last entry backwards and returns the first whose CandyCount the count
        // meets. This gives the highest tier only when CandyCount rises along the table order.
        // Example: thresholds 0, 100, 300 and a count of 150 fail at 300 and return the 100 row.
        for (int i = ls.Count - 1; i >= 0; i--)
        {
            if (roseCount >= ls[i].CandyCount)
            {
                return ls[i];
            }
        }

        // Reached only when the count is below every threshold, or the table is empty.
        return null;
    }

    #region 全服

    private static Dictionary<int, Data_BirthdayOneSubmitGlobal> globalConfigDict;

    /// <summary>
    /// 根据等级获取全服糖果等级配置
    /// </summary>
    public static Data_BirthdayOneSubmitGlobal GetGlobalConfigByLevel(int level)
    {
        if (globalConfigDict.TryGetValue(level, out var config))
        {
            return config;
        }

        Debug.LogError($"没有Lv:{level}的情人节全服装扮配置！");
        return null;
    }

    public static Data_BirthdayOneSubmitGlobal GetMaxLevelGlobalCfg()
    {
        return globalConfigDict.Values.LastOrDefault();
    }

    public static List<Data_BirthdayOneSubmitGlobal> GetAllGlobalConfig()
    {
        return globalConfigDict.Values.ToList();
    }

    /// <summary>
    /// 根据服务器献给的XX糖果数获取当前n级
    /// </summary>
    /// <returns></returns>
    public static Data_BirthdayOneSubmitGlobal GetCurrentGlobalCfg()
    {
        // Same backward threshold walk as GetCurrentPersonalCfg, using the server-wide count.
        int roseCount = GameEntity.DataCtrl.BirthdayOne.GlobalRoseCount;
        List<Data_BirthdayOneSubmitGlobal> ls = globalConfigDict.Values.ToList();
        for (int i = ls.Count - 1; i >= 0; i--)
        {
            if (roseCount >= ls[i].CandyCount)
            {
                return ls[i];
            }
        }

        return null;
    }

    private static Dictionary<int, Data_BirthdayOneSubmitGrowType> globalGrowthConfigDict;

    public static int GetGlobalGrowthMaxLevel()
    {
        // Lv of the last row, or 1 when the growth table is empty.
        return globalGrowthConfigDict.Values.LastOrDefault()?.Lv ?? 1;
    }

    /// <summary>
    /// level is a list position (0-based) in enumeration order, not an Lv key.
    /// </summary>
    public static int GetGlobalRoseCount(int level)
    {
        List<Data_BirthdayOneSubmitGrowType> globalTypeCfg = globalGrowthConfigDict.Values.ToList();
        // Out-of-range positions are logged and clamped. Example: with 5 rows, level 7 becomes 4
        // and level -2 becomes 0.
        if (level < 0)
        {
            Debug.LogError($"Global Progress Level Error：{level}");
            level = 0;
        }
        else if (level >= globalTypeCfg.Count)
        {
            Debug.LogError($"Global Progress Level Error：{level}");
            level = globalTypeCfg.Count - 1;
        }

        // The stored progress type picks which of the four CandyCount columns applies.
        switch (GameEntity.DataCtrl.BirthdayOne.GlobalProgressType)
        {
            case 1:
                return globalTypeCfg[level].CandyCount1;
            case 2:
                return globalTypeCfg[level].CandyCount2;
            case 3:
                return globalTypeCfg[level].CandyCount3;
            case 4:
                return globalTypeCfg[level].CandyCount4;
            default:
                Debug.LogError($"Global Progress Type Error：{GameEntity.DataCtrl.BirthdayOne.GlobalProgressType}");
                // Unknown types are logged and fall back to column 1.
                return globalTypeCfg[level].CandyCount1;
        }
    }
    #endregion

    #endregion
    #region 投喂补充包

    /// <summary>
    /// Replaced by the dictionary built in InitSubmit.
    /// </summary>
    private static Dictionary<int, Data_BirthdayOneTokenPack> tokenPackCfgDic = new();

    public static int TokenPackConfigCount => tokenPackCfgDic.Count;

    public static List<int> GetAllTokenPackConfigId() => tokenPackCfgDic.Keys.ToList();

    public static Data_BirthdayOneTokenPack GetTokenPackConfigById(int configId)
    {
        if (!tokenPackCfgDic.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动礼包配置！");
        }

        return config;
    }

    public static Data_BirthdayOneTokenPack GetTokenPackConfigByPayTag(StoreProductEnum payTag)
    {
        // Same first-match name comparison as GetPackConfigByPayTag.
        return tokenPackCfgDic.Values.FirstOrDefault(cfg => cfg.Paytag == payTag.ToString());
    }
    #endregion
    #region 任务

    /// <summary>
    /// Task rows keyed by ID; repeated IDs are logged and the first row is kept.
    /// </summary>
    private static readonly Dictionary<int, Data_BirthdayOneTask> taskConfigDict = new();

    private static void InitTask(Data_BirthdayOneTask[] passTaskConfigArray)
    {
        foreach (var config in passTaskConfigArray)
        {
            if (!taskConfigDict.TryAdd(config.ID, config))
            {
                Debug.LogError($"新年活动任务配置表中存在重复ID:{config.ID}的配置！");
            }
        }
    }

    public static int TaskConfigCount => taskConfigDict.Count;

    public static List<int> GetAllTaskConfigId() => taskConfigDict.Keys.ToList();

    public static Data_BirthdayOneTask GetTaskConfigById(int configId)
    {
        if (!taskConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动任务配置！");
        }

        return config;
    }
    #endregion
}
