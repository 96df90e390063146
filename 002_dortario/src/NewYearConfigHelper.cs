/*
 * Loads the New Year event's config tables into static dictionaries keyed by id and serves lookups
 * from them. Init must run before any getter: it stores the first const row, fills the pass, task,
 * lottery and pack dictionaries, and records the first and last cumulative lottery rows. Each
 * getter logs an error for a missing id and returns the default value. Keys that repeat within a
 * table keep their first row.
 */
using Dortario.Framework;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 新年活动配置表助理
/// </summary>
public static class NewYearConfigHelper
{
    /// <summary>
    /// The dictionaries are never cleared, so entries from an earlier Init call remain.
    /// </summary>
    private static readonly Dictionary<int, Data_NewYearLotteryItem> lotteryConfigDict = new Dictionary<int, Data_NewYearLotteryItem>();
    private static readonly Dictionary<int, Data_NewYearLotteryTotalItem> lotteryTotalConfigDict = new Dictionary<int, Data_NewYearLotteryTotalItem>();
    private static readonly Dictionary<int, Data_NewYearPack> packConfigDict = new Dictionary<int, Data_NewYearPack>();
    private static readonly Dictionary<int, Data_NewYearPass> passConfigDict = new Dictionary<int, Data_NewYearPass>();
    private static readonly Dictionary<int, Data_NewYearTask> taskConfigDict = new Dictionary<int, Data_NewYearTask>();
    public static Data_NewYear_Const Const { get; private set; }

    /// <summary> 初始化 </summary>
    public static void Init(Data_NewYear_Const[] constConfigArray, Data_NewYearPass[] passLevelConfigArray, Data_NewYearTask[] passTaskConfigArray, Data_NewYearLotteryItem[] lotteryItemConfigArray, Data_NewYearLotteryTotalItem[] lotteryTotalItemConfigArray, Data_NewYearPack[] packConfigArray)
    {
        // Only the first row of the const table is used. An empty array throws here.
        Const = constConfigArray[0];
        // The four tables are independent, so the order of these calls does not change the result.
        InitPass(passLevelConfigArray);
        InitTask(passTaskConfigArray);
        InitLottery(lotteryItemConfigArray, lotteryTotalItemConfigArray);
        InitPack(packConfigArray);
    }

    #region 抽奖配置
    /// <summary>初始化普通抽奖配置 </summary>
    private static void InitLottery(Data_NewYearLotteryItem[] lotteryItemArray, Data_NewYearLotteryTotalItem[] lotteryTotalItemArray)
    {
        foreach (var cfg in lotteryItemArray)
        {
            // TryAdd keeps the first row for an id and only logs the duplicate.
            if (!lotteryConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"新年活动抽奖配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }
        foreach (var cfg in lotteryTotalItemArray)
        {
            if (!lotteryTotalConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"新年活动累抽奖励配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }

        // First and last are taken by array position, not by id. An empty cumulative table throws
        // here.
        FirstLotteryTotalItem = lotteryTotalItemArray[0];
        LastLotteryTotalItem = lotteryTotalItemArray[lotteryTotalItemArray.Length - 1];
    }

    public static Data_NewYearLotteryTotalItem FirstLotteryTotalItem
    {
        get;
        private set;
    }
    public static Data_NewYearLotteryTotalItem LastLotteryTotalItem
    {
        get;
        private set;
    }

    /// <summary>得到配置的Id名称数组 </summary>
    public static IEnumerable<int> GetAllLotteryConfigId()
    {
        // Returns the dictionary's live key collection, not a copy.
        return lotteryConfigDict.Keys;
    }
    /// <summary>得到配置的Id名称数组 </summary>
    public static IEnumerable<int> GetAllLotteryTotalConfigId()
    {
        return lotteryTotalConfigDict.Keys;
    }

    /// <summary>通过Id得到抽奖配置 </summary>
    public static Data_NewYearLotteryItem GetLotteryConfigById(int configId)
    {
        // When the id is missing, the error is logged and the default value is returned.
        if (!lotteryConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动抽奖配置！");
        }
        return config;
    }

    /// <summary>通过Id得到累抽奖励配置 </summary>
    public static Data_NewYearLotteryTotalItem GetLotteryTotalConfigById(int configId)
    {
        if (!lotteryTotalConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动累抽奖励配置！");
        }
        return config;
    }

    /// <summary>
    /// Keys and Values of one dictionary enumerate in matching order, so the i-th weight belongs to
    /// the i-th id from GetAllLotteryConfigId.
    /// </summary>
    public static List<int> GetAllLotteryWeight()
    {
        return lotteryConfigDict.Values.Select(a => a.RewardWeight).ToList();
    }
    #endregion

    #region 礼包配置
    /// <summary>初始化礼包配置</summary>
    private static void InitPack(Data_NewYearPack[] packConfigArray)
    {
        foreach (var cfg in packConfigArray)
        {
            if (!packConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"新年活动礼包配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }
    }

    /// <summary>配置数量 </summary>
    public static int PackConfigCount => packConfigDict.Count;

    /// <summary>得到配置的Id名称数组 </summary>
    public static List<int> GetAllPackConfigId()
    {
        // Returns a copied list, so callers can change it without affecting the dictionary.
        return packConfigDict.Keys.ToList();
    }

    /// <summary>通过Id得到礼包配置 </summary>
    public static Data_NewYearPack GetPackConfigById(int configId)
    {
        if (!packConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动礼包配置！");
        }
        return config;
    }

    /// <summary>通过支付标签得到礼包配置 </summary>
    public static Data_NewYearPack GetPackConfigByPayTag(StoreProductEnum payTag)
    {
        // Matches the enum member's name against Paytag. The first match is returned, or the
        // default value if none matches.
        return packConfigDict.Values.FirstOrDefault(cfg => cfg.Paytag == payTag.ToString());
    }
    #endregion

    #region 通行证配置
    /// <summary>初始化通行证配置</summary>
    private static void InitPass(Data_NewYearPass[] passConfigArray)
    {
        // Pass rows use the ID field as their key.
        foreach (var cfg in passConfigArray)
        {
            if (!passConfigDict.TryAdd(cfg.ID, cfg))
            {
                Debug.LogError($"新年活动通行证配置表中存在重复ID:{cfg.ID}的配置！");
            }
        }
    }

    /// <summary>配置数量</summary>
    public static int PassConfigCount => passConfigDict.Count;

    /// <summary>得到配置的Id名称数组</summary>
    public static List<int> GetAllPassConfigId()
    {
        return passConfigDict.Keys.ToList();
    }

    /// <summary>通过Id得到通行证配置</summary>
    public static Data_NewYearPass GetPassConfigById(int configId)
    {
        // When the id is missing, the error is logged and the default value is returned.
        if (!passConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动通行证配置！");
        }
        return config;
    }

    /// <summary>
    /// Finds the largest PassLevel across all rows. An empty table makes Max throw.
    /// </summary>
    public static int GetPassMaxLevel()
    {
        return (from x in passConfigDict.Values select x.PassLevel).Max();
    }
    /// <summary>
    /// Returns the largest single LevelNeed value, not the sum over all levels.
    /// </summary>
    public static int GetPassMaxExp()
    {
        return (from x in passConfigDict.Values select x.LevelNeed).Max();
    }
    #endregion

    #region 任务配置
    /// <summary>初始化任务配置</summary>
    private static void InitTask(Data_NewYearTask[] passTaskConfigArray)
    {
        // Task rows use the ID field as their key. Duplicates are logged and skipped.
        foreach (var cfg in passTaskConfigArray)
        {
            if (!taskConfigDict.TryAdd(cfg.ID, cfg))
            {
                Debug.LogError($"新年活动任务配置表中存在重复ID:{cfg.ID}的配置！");
            }
        }
    }

    /// <summary>配置数量 </summary>
    public static int TaskConfigCount => taskConfigDict.Count;

    /// <summary>得到配置的Id名称数组 </summary>
    public static List<int> GetAllTaskConfigId()
    {
        return taskConfigDict.Keys.ToList();
    }

    /// <summary>通过Id得到任务配置 </summary>
    public static Data_NewYearTask GetTaskConfigById(int configId)
    {
        // When the id is missing, the error is logged and the default value is returned.
        if (!taskConfigDict.TryGetValue(configId, out var config))
        {
            Debug.LogError($"没有ID为:{configId}的新年活动任务配置！");
        }
        return config;
    }
    #endregion
}
