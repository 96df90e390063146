/*
 * Holds the Easter event's configuration tables in static dictionaries and answers lookups against
 * them. Init must run first. It keeps the first const row, then indexes pass rows by Level, task
 * rows by ID, and spin eggs, cumulative spin rewards and packs by Id. For any duplicate key it
 * logs an error and keeps the first row. After that, the getters only read these dictionaries, and
 * most lookups log an error and return null or the default when an id is missing. The dictionaries
 * are never cleared, so a second Init keeps the old entries and reports every repeated key as a
 * duplicate.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

public class EasterConfigHelper
{
    /// <summary>
    /// Pack configs keyed by Id.
    /// </summary>
    private static readonly Dictionary<int, Data_EasterPack> packConfigDict = new();
    /// <summary>
    /// Keyed by Level rather than an id, so two rows with the same level collide.
    /// </summary>
    private static readonly Dictionary<int, Data_EasterPass> passConfigDict = new();
    /// <summary>
    /// Spin egg configs keyed by Id.
    /// </summary>
    private static readonly Dictionary<int, Data_EasterSpin> easterSpinPool = new();
    /// <summary>
    /// Cumulative spin reward configs keyed by Id.
    /// </summary>
    private static readonly Dictionary<int, Data_EasterSpinCumReward> easterSpinCumRewards = new();
    private static readonly Dictionary<int, Data_EasterTask> taskConfigDict = new();

    /// <summary>
    /// Null until Init runs, so GetQualityBgByQuality fails if called earlier.
    /// </summary>
    public static Data_EasterConst Const { get; private set; }

    /// <summary>
    /// An empty const array or an empty cumulative reward array throws here, because only index 0
    /// and First/Last are read without checks.
    /// </summary>
    public static void Init(Data_EasterConst[] constConfigArray, Data_EasterPass[] passConfigArray,
        Data_EasterTask[] taskConfigArray, Data_EasterSpin[] spinConfigArray,
        Data_EasterSpinCumReward[] spinCumRewardsArray, Data_EasterPack[] packConfigArray)
    {
        // Only the first const row is used; any further rows are ignored.
        Const = constConfigArray[0];
        InitPass(passConfigArray);
        InitTask(taskConfigArray);
        InitSpin(spinConfigArray, spinCumRewardsArray);
        InitPack(packConfigArray);
    }

    /// <summary>
    /// 解析礼包配置
    /// </summary>
    private static void InitPack(Data_EasterPack[] packConfigArray)
    {
        foreach (Data_EasterPack cfg in packConfigArray)
        {
            // TryAdd keeps the first row for an id; later rows with that id are logged and
            // dropped.
            if (!packConfigDict.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError($"复活节活动礼包配置表中存在重复ID:{cfg.Id}的配置！");
            }
        }
    }

    /// <summary>
    /// Number of distinct pack ids, after duplicates are dropped.
    /// </summary>
    public static int PackConfigCount => packConfigDict.Count;

    public static List<int> GetAllPackConfigId()
    {
        // ToList copies the keys, so the caller can change the list without touching the
        // dictionary.
        return packConfigDict.Keys.ToList();
    }

    public static Data_EasterPack GetPackConfigById(int configId)
    {
        // On a miss, cfg stays at its default value, and that is what the caller receives after
        // the error log.
        if (!packConfigDict.TryGetValue(configId, out Data_EasterPack cfg))
        {
            Debug.LogError($"没有ID为:{configId}的复活节活动礼包配置！");
        }

        return cfg;
    }

    public static Data_EasterPack GetPackConfigByPayTag(StoreProductEnum payTag)
    {
        // Scans all packs, comparing Paytag with the enum member's name. If nothing matches it
        // returns default without logging; if several match, the first one in enumeration order
        // wins.
        return packConfigDict.Values.FirstOrDefault(cfg => cfg.Paytag == payTag.ToString());
    }

    /// <summary>
    /// 解析通行证配置
    /// </summary>
    private static void InitPass(Data_EasterPass[] passConfigArray)
    {
        foreach (Data_EasterPass cfg in passConfigArray)
        {
            // The pass level is the key here, so GetPassConfigById expects a level.
            if (!passConfigDict.TryAdd(cfg.Level, cfg))
            {
                Debug.LogError($"复活节活动通行证配置表中存在重复ID:{cfg.Level}的配置！");
            }
        }
    }

    public static int PassConfigCount => passConfigDict.Count;

    /// <summary>
    /// 获取所有通行证配置
    /// </summary>
    public static List<int> GetAllPassConfigId()
    {
        return passConfigDict.Keys.ToList();
    }

    /// <summary>
    /// 基于配置id查询通行证配置
    /// </summary>
    public static Data_EasterPass GetPassConfigById(int configId)
    {
        // configId is a pass level, matching the key used in InitPass.
        if (!passConfigDict.TryGetValue(configId, out Data_EasterPass cfg))
        {
            Debug.LogError($"没有ID为:{configId}的复活节活动通行证配置！");
            return null;
        }

        return cfg;
    }

    public static int GetPassMaxLevel()
    {
        // Enumerable.Max throws on an empty sequence, so this needs at least one pass row.
        return passConfigDict.Values.Max(x => x.Level);
    }

    public static int GetPassMaxExp()
    {
        // Takes the single largest ExpToNextLevel, not a sum. For example, rows of 100, 150 and
        // 200 give 200.
        return passConfigDict.Values.Max(x => x.ExpToNextLevel);
    }

    /// <summary>
    /// Each of these properties builds a new list on every access.
    /// </summary>
    public static List<Data_EasterSpinCumReward> EasterSpinCumRewards => easterSpinCumRewards.Values.ToList();
    public static List<Data_EasterSpin> AllEasterSpinEggs => easterSpinPool.Values.ToList();
    public static List<int> AllEasterSpinCumRewardIds => easterSpinCumRewards.Keys.ToList();

    /// <summary>
    /// First and last are taken from the input array order, not from the dictionary, so a
    /// duplicate-id row that the dictionary dropped can still end up as the last item.
    /// </summary>
    public static Data_EasterSpinCumReward FirstLotteryTotalItem { get; private set; }
    public static Data_EasterSpinCumReward LastLotteryTotalItem { get; private set; }

    private static void InitSpin(Data_EasterSpin[] easterSpinArray,
        Data_EasterSpinCumReward[] easterSpinCumRewardArray)
    {
        foreach (Data_EasterSpin cfg in easterSpinArray)
        {
            if (!easterSpinPool.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError("含有重复id的彩蛋！");
            }
        }

        foreach (Data_EasterSpinCumReward cfg in easterSpinCumRewardArray)
        {
            if (!easterSpinCumRewards.TryAdd(cfg.Id, cfg))
            {
                Debug.LogError("含有重复id的奖励！");
            }
        }

        // First() throws on an empty reward array, which aborts the rest of Init.
        FirstLotteryTotalItem = easterSpinCumRewardArray.First();
        LastLotteryTotalItem = easterSpinCumRewardArray.Last();
    }

    /// <summary>
    /// 根据抽取下标返回皮肤名字
    /// </summary>
    public static string GetSpinSkinNameByIndex(int index)
    {
        // Maps index 0–1 to skin1, 2–4 to skin4, 5–7 to skin2 and 8 or more to skin3; negative
        // values give skin1. For example, index 6 falls past the <2 and <5 checks, then <8 gives
        // skin2.
        if (index < 2)
        {
            return "skin1";
        }

        if (index < 5)
        {
            return "skin4";
        }

        return index < 8 ? "skin2" : "skin3";
    }

    public static List<Data_EasterSpin> GetAllSpinPreviewRewardIds()
    {
        List<Data_EasterSpin> list = new();

        // Collects the full egg configs whose IsPreview flag is set, in dictionary enumeration
        // order.
        foreach (Data_EasterSpin data in easterSpinPool.Values)
        {
            if (data.IsPreview)
            {
                list.Add(data);
            }
        }


        return list;
    }

    public static Data_EasterSpinCumReward GetSpinCumRewardById(int configId)
    {
        if (!easterSpinCumRewards.TryGetValue(configId, out Data_EasterSpinCumReward cfg))
        {
            Debug.LogError($"没有ID为:{configId}的复活节活动累抽奖励配置！");
            return null;
        }

        return cfg;
    }

    public static Data_EasterSpin GetSpinEggById(int configId)
    {
        if (!easterSpinPool.TryGetValue(configId, out Data_EasterSpin cfg))
        {
            Debug.LogError($"没有ID为:{configId}的复活节活动彩蛋配置！");
            return null;
        }

        return cfg;
    }

    public static string GetQualityBgByQuality(int quality)
    {
        // Qualities 0–3 pick the default, blue, purple or gold background from Const. Any other
        // value logs an error and falls back to the default background.
        switch (quality)
        {
            case 0:
                return Const.QualityDefaultBG;
            case 1:
                return Const.QualityBlueBG;
            case 2:
                return Const.QualityPurpleBG;
            case 3:
                return Const.QualityGoldBG;
            default:
                Debug.LogError($"没有品质为:{quality}的复活节活动奖励配置！");
                return Const.QualityDefaultBG;
        }
    }

    /// <summary>
    /// 解析限时活动任务配置
    /// </summary>
    private static void InitTask(Data_EasterTask[] passTaskConfigArray)
    {
        foreach (Data_EasterTask cfg in passTaskConfigArray)
        {
            // Tasks are keyed by their ID field.
            if (!taskConfigDict.TryAdd(cfg.ID, cfg))
            {
                Debug.LogError($"复活节活动任务配置表中存在重复ID:{cfg.ID}的配置！");
            }
        }
    }

    public static int TaskConfigCount => taskConfigDict.Count;

    /// <summary>
    /// 获取所有任务配置
    /// </summary>
    public static List<int> GetAllTaskConfigId()
    {
        return taskConfigDict.Keys.ToList();
    }

    /// <summary>
    /// 基于配置id查询任务配置
    /// </summary>
    public static Data_EasterTask GetTaskConfigById(int configId)
    {
        if (!taskConfigDict.TryGetValue(configId, out Data_EasterTask cfg))
        {
            Debug.LogError($"没有ID为:{configId}的复活节活动任务配置！");
            return null;
        }

        return cfg;
    }
}
