/*
 * Loads a set of config arrays into static dictionaries and answers lookups from them. The pass
 * table is keyed by level and the other tables by id. Init must run before any getter, because the
 * getters read those dictionaries or the properties Init sets, which stay empty or null until
 * then. Each table loads the same way: the first row with a given key is kept and later duplicates
 * are only logged. Lookups of a missing key log an error and return null instead of throwing, so
 * callers must check for null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class MothersDayConfigHelper
{
    /// <summary>
    /// Holds the first element of the const array passed to Init, and is null until Init runs.
    /// </summary>
    public static Data_MothersDayConst Const { get; private set; }

    public static void Init(
        Data_MothersDayConst[] constConfigArray,
        Data_MothersDayPass[] passConfigArray,
        Data_MothersDayTask[] taskConfigArray,
        Data_MothersDayLotteryItem[] lotteryItemConfigArray,
        Data_MothersDayLotteryReward[] lotteryRewardConfigArray,
        Data_MothersDayPack[] packConfigArray)
    {
        // Only the first entry is used, and an empty array throws IndexOutOfRangeException here,
        // before any other table is loaded.
        Const = constConfigArray[0];
        InitPass(passConfigArray);
        InitTask(taskConfigArray);
        InitLottery(lotteryItemConfigArray, lotteryRewardConfigArray);
        InitPack(packConfigArray);
    }

    #region LotteryConfig

    /// <summary>
    /// These dictionaries are static and never cleared, so a second Init keeps the earlier entries
    /// and logs every repeated id as a duplicate.
    /// </summary>
    private static readonly Dictionary<int, Data_MothersDayLotteryItem> lotteryItemConfigDict = new();

    private static readonly Dictionary<int, Data_MothersDayLotteryReward> lotteryRewardConfigDict = new();

    private static void InitLottery(
        Data_MothersDayLotteryItem[] lotteryItemConfigArray,
        Data_MothersDayLotteryReward[] lotteryRewardConfigArray)
    {
        foreach (Data_MothersDayLotteryItem cfg in lotteryItemConfigArray)
        {
            // TryAdd keeps the first config for an id: for ids 4, 7, 4 the dictionary holds the
            // first 4 and the 7, and one error is logged.
            if (!lotteryItemConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"母亲节活动抽奖配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }

        foreach (Data_MothersDayLotteryReward cfg in lotteryRewardConfigArray)
        {
            if (!lotteryRewardConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"母亲节活动累抽奖励配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }

        // These are picked by array position, not by smallest or largest id, so they follow the
        // table's row order. With one row both point at the same config, and an empty array
        // throws.
        FirstLotteryTotalItem = lotteryRewardConfigArray[0];
        LastLotteryTotalItem = lotteryRewardConfigArray[^1];
    }

    public static Data_MothersDayLotteryReward FirstLotteryTotalItem { get; private set; }

    public static Data_MothersDayLotteryReward LastLotteryTotalItem { get; private set; }

    public static List<int> GetAllLotteryItemConfigId()
    {
        return lotteryItemConfigDict.Keys.ToList();
    }

    /// <summary>
    /// 获取奖品配置
    /// </summary>
    public static Data_MothersDayLotteryItem GetLotteryItemConfigById(int configId)
    {
        if (lotteryItemConfigDict.TryGetValue(configId, out Data_MothersDayLotteryItem item)) { return item; }
        Debug.LogError($"没有ID为:{configId}的母亲节活动抽奖配置！");
        return null;
    }

    /// <summary>
    /// 获取奖品出现概率
    /// </summary>
    public static List<int> GetAllLotteryWeight()
    {
        // Enumerates the same dictionary as GetAllLotteryItemConfigId, so while nothing is added
        // in between, weight i belongs to id i; ids [3, 5] pair with weights [10, 30].
        return lotteryItemConfigDict.Values.Select(a => a.RewardWeight).ToList();
    }

    public static IEnumerable<int> GetAllLotteryRewardConfigId()
    {
        // Unlike the other GetAll methods, this returns the live key view rather than a copied
        // list.
        return lotteryRewardConfigDict.Keys;
    }

    public static Data_MothersDayLotteryReward GetLotteryRewardConfigById(int configId)
    {
        if (lotteryRewardConfigDict.TryGetValue(configId, out Data_MothersDayLotteryReward cfg)) { return cfg; }
        Debug.LogError($"没有ID为:{configId}的母亲节活动累抽奖励配置！");
        return null;
    }

    #endregion

    #region PackConfig

    private static readonly Dictionary<int, Data_MothersDayPack> packConfigDict = new();

    private static void InitPack(Data_MothersDayPack[] packConfigArray)
    {
        foreach (Data_MothersDayPack cfg in packConfigArray)
        {
            if (!packConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"母亲节活动礼包配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }
    }

    public static int PackConfigCount => packConfigDict.Count;

    public static List<int> GetAllPackConfigId()
    {
        return packConfigDict.Keys.ToList();
    }

    public static Data_MothersDayPack GetPackConfigById(int configId)
    {
        if (packConfigDict.TryGetValue(configId, out Data_MothersDayPack cfg)) { return cfg; }
        Debug.LogError($"没有ID为:{configId}的母亲节活动礼包配置！");
        return null;
    }

    public static Data_MothersDayPack GetPackConfigByPayTag(StoreProductEnum payTag)
    {
        // Scans linearly and compares the string column with the enum member's name, so a member
        // named PackA matches Paytag "PackA". The first match wins, and null comes back without
        // logging when none matches.
        return packConfigDict.Values.FirstOrDefault(cfg => cfg.Paytag == payTag.ToString());
    }

    #endregion

    #region PassConfig

    private static readonly Dictionary<int, Data_MothersDayPass> passConfigDict = new();

    private static void InitPass(Data_MothersDayPass[] passConfigArray)
    {
        foreach (Data_MothersDayPass cfg in passConfigArray)
        {
            // Keyed by Level, so GetPassConfigById and GetAllPassConfigId take and return levels.
            if (!passConfigDict.TryAdd(cfg.Level, cfg))
            {
                Debug.LogError($"母亲节活动通行证配置表中存在重复ID:{cfg.Level}的配置！");
            }
        }
    }

    public static int PassConfigCount => passConfigDict.Count;

    public static List<int> GetAllPassConfigId()
    {
        return passConfigDict.Keys.ToList();
    }

    public static Data_MothersDayPass GetPassConfigById(int configId)
    {
        if (passConfigDict.TryGetValue(configId, out Data_MothersDayPass cfg)) { return cfg; }
        Debug.LogError($"没有ID为:{configId}的母亲节活动通行证配置！");
        return null;
    }

    public static int GetPassMaxLevel()
    {
        // Max throws InvalidOperationException when no pass rows were loaded.
        return passConfigDict.Values.Max(x => x.Level);
    }

    public static int GetPassMaxExp()
    {
        // Returns the largest single per-level threshold, not a total: thresholds 100, 200 and 150
        // give 200.
        return passConfigDict.Values.Max(x => x.ExpToNextLevel);
    }

    #endregion

    #region TaskConfig

    private static readonly Dictionary<int, Data_MothersDayTask> taskConfigDict = new();

    private static void InitTask(Data_MothersDayTask[] passTaskConfigArray)
    {
        foreach (Data_MothersDayTask cfg in passTaskConfigArray)
        {
            if (!taskConfigDict.TryAdd(cfg.ID, cfg))
            {
                Debug.LogError($"母亲节活动任务配置表中存在重复ID:{cfg.ID}的配置！");
            }
        }
    }

    public static int TaskConfigCount => taskConfigDict.Count;

    public static List<int> GetAllTaskConfigId()
    {
        return taskConfigDict.Keys.ToList();
    }

    public static Data_MothersDayTask GetTaskConfigById(int configId)
    {
        if (taskConfigDict.TryGetValue(configId, out Data_MothersDayTask cfg)) { return cfg; }
        Debug.LogError($"没有ID为:{configId}的母亲节活动任务配置！");
        return null;
    }

    #endregion
}
