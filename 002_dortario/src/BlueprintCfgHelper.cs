/*
 * Loads blueprint, gear and shop configuration tables into static dictionaries and answers lookups
 * and rule checks over them, combined with player state read through GameEntity. Init_Print,
 * Init_Gear and Init_Shop fill the caches and must run before the getters; they use
 * Dictionary.Add, so a repeated key throws. Most getters go through one lookup per table that logs
 * an error on a miss and returns null, which the caller turns into an empty string, zero, -1, None
 * or an empty array. Building gear from a print rolls a level offset from the shop level, a
 * quality, a gear ID from the cache RefreshUnlockedGearCache fills, and affixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dortario.PB;
using Dortario.Game;
using Dortario.Framework;
public static class BlueprintCfgHelper
{
    #region 图纸
    // 没有开定向配置的图纸做随机图纸
    static int m_RandomPrintId;
    /// <summary>
    /// Built together with m_RandomPrintId from the same last random config; GetRandomPrintInfo and
    /// GetRandomRandomPrint both hand out this one value.
    /// </summary>
    static PrintInfo m_RandomPrintInfo;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="qualityCfgs">图纸品质配置</param>
    /// <param name="randomPrintCfgs">随机图纸配置</param>
    /// <param name="dirPrintCfgs">定向图纸配置</param>
    /// <param name="gearLvCfgs">图纸装备等级配置</param>
    /// <param name="qualityWeightCfgs">图纸品质权重配置</param>
    /// <param name="buildOrDecomposeCfgs">图纸制作与分解配置</param>
    public static void Init_Print(Data_Blueprint_Quality[] qualityCfgs,
        Data_Blueprint_Random[] randomPrintCfgs, Data_Blueprint_Directional[] dirPrintCfgs,
        Data_Blueprint_GearLv[] gearLvCfgs, Data_Blueprint_QualityWeight[] qualityWeightCfgs,
        Data_Blueprint_BuildOrDecompose[] buildOrDecomposeCfgs,Data_AutoBuildCost[] autoBuildCostCfgs)
    {
        // Quality configs go into both the dictionary and the list; the list keeps config order,
        // which GetPrintQualityByShopLv scans backwards. A duplicate quality throws at the
        // dictionary Add before the list Add runs, so the two stay the same length.
        foreach (var cfg in qualityCfgs)
        {
            m_PrintQualityCfgs.Add(cfg.Quality, cfg);
            m_PrintQualityCfgsList.Add(cfg);
        }

        foreach (var cfg in randomPrintCfgs)
        {
            // Random and directional configs share m_PrintCfgs, so an ID used in both arrays
            // throws here or in the next loop. IDs are also grouped by quality for the per-quality
            // lookups.
            m_PrintCfgs.Add(cfg.ID, cfg);
            m_RandomPrintIds.GetOrAdd(cfg.Quality).Add(cfg.ID);
            m_RandomPrintId = cfg.ID;
            m_RandomPrintInfo = new PrintInfo(cfg.ID);
        }

        foreach (var cfg in dirPrintCfgs)
        {
            m_PrintCfgs.Add(cfg.ID, cfg);
            // Directional IDs are grouped by quality apart from random ones; GetRandomDirPrint
            // draws only from this grouping.
            m_DirPrintIds.GetOrAdd(cfg.Quality).Add(cfg.ID);
        }

        // The two weight arrays are projected from gearLvCfgs in the same order as the stored
        // list, so weight index i refers to m_PrintGearLvCfgs[i]; both level rolls depend on that
        // alignment.
        m_PrintGearLvCfgs.AddRange(gearLvCfgs);
        m_PrintGearLvWeights.Add(BlueprintType.Random, gearLvCfgs.Select(cfg => cfg.Weight_Random).ToArray());
        m_PrintGearLvWeights.Add(BlueprintType.Directional, gearLvCfgs.Select(cfg => cfg.Weight_Dir).ToArray());

        // Nested by quality, then by proficiency level; GetPrintQualityWeightCfg reads it with the
        // same two keys.
        foreach (var cfg in qualityWeightCfgs)
            m_PrintQualityWeightCfgs.GetOrAdd(cfg.Quality).Add(cfg.ProficiencyLv, cfg);
        // Nested by quality, then by print level; the same entry supplies both build costs and
        // decomposition yields.
        foreach (var cfg in buildOrDecomposeCfgs)
            m_PrintDecomposeCfgs.GetOrAdd(cfg.Quality).Add(cfg.PrintLv, cfg);
        // Maps each auto-build cost to the system ID that unlocks it; a repeated cost value
        // throws.
        foreach (var cfg in autoBuildCostCfgs)
            m_autoBuildCostCfgs.Add(cfg.RandomBlueprintCost,cfg.SystemUnlockID);
    }

    /// <summary>
    /// 通过图纸Id获得图纸背景贴图资源路径
    /// </summary>
    /// <param name="printId"></param>
    /// <returns></returns>
    public static string GetPrintBgPath(int printId)
    {
        // A missing print config returns an empty path; otherwise the path comes from the print's
        // quality config, so prints of one quality share one background.
        if (GetPrintCfg(printId) == null)
            return string.Empty;

        return GetPrintBgPath(GetPrintQuality(printId));
    }

    /// <summary>
    /// 通过图纸Id获得图纸背景贴图资源路径（旧）
    /// </summary>
    /// <param name="printId"></param>
    /// <returns></returns>
    public static string GetOldPrintBgPath(int printId)
    {
        if (GetPrintCfg(printId) == null)
            return string.Empty;

        return GetPrintOldBgPath(GetPrintQuality(printId));
    }

    /// <summary>
    /// 制造图纸时获得的经验数值
    /// </summary>
    public static int GetPrintExpGetWhenBuild(int printId)
    {
        // Build experience depends only on the print's quality; an unknown print gives 0.
        var cfg = GetPrintCfg(printId);
        if (cfg == null)
            return 0;
        return GetPrintExpAddWhenBuild(cfg.Quality);
    }

    /// <summary>
    /// 通过图纸Id获得图纸装备图标资源路径
    /// </summary>
    /// <param name="printId"></param>
    /// <returns></returns>
    public static string GetPrintIconPath(int printId)
    {
        var cfg = GetPrintCfg(printId);
        if (cfg == null)
            return string.Empty;

        // Every random print shows the same fixed asset path; directional prints show the icon of
        // the gear they produce.
        if (cfg.PrintType == BlueprintType.Random)
            return "Assets/GameMain/ArmyRes/UISpritesInAtlas/Blueprint/Icon_Paper_Rand1.png";

        // Non-random configs are read as Data_Blueprint_Directional, matching how Init_Print
        // stores the directional array.
        var dirCfg = cfg as Data_Blueprint_Directional;
        return GetGearIconPath(dirCfg.GearId);
    }

    /// <summary>
    /// 获取图纸图标颜色
    /// </summary>
    public static Color GetPrintIconColor(int printId) => Color.white;

    #region 按品质缓存

    /// <summary>
    /// Keyed by quality for direct lookups; the companion list below keeps config order for ordered
    /// scans.
    /// </summary>
    static Dictionary<EquipQuality, Data_Blueprint_Quality> m_PrintQualityCfgs =
        new Dictionary<EquipQuality, Data_Blueprint_Quality>();
    static List<Data_Blueprint_Quality> m_PrintQualityCfgsList = new List<Data_Blueprint_Quality>();
    /// <summary>
    /// 获得某种品质的图纸品质配置
    /// </summary>
    public static Data_Blueprint_Quality GetPrintQualityCfg(EquipQuality quality)
    {
        // On a miss the out value is null, so after logging the method returns null and each
        // caller below supplies its own fallback.
        if (!m_PrintQualityCfgs.TryGetValue(quality, out Data_Blueprint_Quality qualityCfg))
        {
            Debug.LogError($"找不到EquipQuliaty为{quality}的图纸品质配置");
        }

        return qualityCfg;
    }

    /// <summary>
    /// 通过图纸品质获得图纸背景贴图资源路径
    /// </summary>
    public static string GetPrintBgPath(EquipQuality quality)
    {
        var cfg = GetPrintQualityCfg(quality);
        if (cfg == null)
            return string.Empty;
        return cfg.BgPath;
    }
    /// <summary>
    /// 通过图纸品质获得图纸背景贴图资源路径（旧）
    /// </summary>
    public static string GetPrintOldBgPath(EquipQuality quality)
    {
        var cfg = GetPrintQualityCfg(quality);
        if (cfg == null)
            return string.Empty;
        return cfg.OldPrintBgPath;
    }

    /// <summary>
    /// 通过图纸品质获得随机图纸背景贴图资源路径
    /// </summary>
    public static string GetPrintRandomBgPath(EquipQuality quality)
    {
        var cfg = GetPrintQualityCfg(quality);
        if (cfg == null)
            return string.Empty;
        return cfg.RandomBgPath;
    }

    /// <summary>
    /// 制造图纸时获得的经验数值
    /// </summary>
    public static int GetPrintExpAddWhenBuild(EquipQuality quality)
    {
        var cfg = GetPrintQualityCfg(quality);
        if (cfg == null)
            return 0;
        return cfg.ExpAddWhenBuild;
    }
    /// <summary>
    /// 获得 图纸品质
    /// </summary>
    /// <returns></returns>
    public static List<EquipQuality> GetPrintAllQualitys()
    {
        // Builds a new list from the dictionary keys on each call.
        return m_PrintQualityCfgs.Keys.ToList();
    }
    /// <summary>
    /// 获得图纸前一个品质
    /// </summary>
    public static EquipQuality GetLastQuality(EquipQuality quality)
    {
        // Steps one quality down the fixed ladder Normal1, Rare1, Epic1, Legendary1, Exotic1,
        // Antiquity1, Tale1, Relic1; Normal1 and Rare1 both map to Normal1, so the bottom is
        // clamped. Any other value logs an error and returns Normal1.
        switch (quality)
        {
            case EquipQuality.Normal1:
            case EquipQuality.Rare1:
                {
                    return EquipQuality.Normal1;
                }
            case EquipQuality.Epic1:
                {
                    return EquipQuality.Rare1;
                }
            case EquipQuality.Legendary1:
                {
                    return EquipQuality.Epic1;
                }
            case EquipQuality.Exotic1:
                {
                    return EquipQuality.Legendary1;
                }
            case EquipQuality.Antiquity1:
                {
                    return EquipQuality.Exotic1;
                }
            case EquipQuality.Tale1:
                {
                    return EquipQuality.Antiquity1;
                }
            case EquipQuality.Relic1:
                {
                    return EquipQuality.Tale1;
                }
            default:
                {
                    Debug.LogError($"未处理的品质类型:{quality}");
                    return EquipQuality.Normal1;
                }
        }

    }
    /// <summary>
    /// Steps one quality up the same ladder; Tale1 and Relic1 both map to Relic1, so the top is
    /// clamped. Any other value logs an error and falls back to Normal1.
    /// </summary>
    public static EquipQuality GetNextQuality(EquipQuality quality)
    {
        switch (quality)
        {
            case EquipQuality.Normal1:
                {
                    return EquipQuality.Rare1;
                }
            case EquipQuality.Rare1:
                {
                    return EquipQuality.Epic1;
                }
            case EquipQuality.Epic1:
                {
                    return EquipQuality.Legendary1;
                }
            case EquipQuality.Legendary1:
                {
                    return EquipQuality.Exotic1;
                }
            case EquipQuality.Exotic1:
                {
                    return EquipQuality.Antiquity1;
                }
            case EquipQuality.Antiquity1:
                {
                    return EquipQuality.Tale1;
                }
            case EquipQuality.Tale1:
            case EquipQuality.Relic1:
                {
                    return EquipQuality.Relic1;
                }
            default:
                {
                    Debug.LogError($"未处理的品质类型:{quality}");
                    return EquipQuality.Normal1;
                }
        }
    }
    #endregion

    #region 按图纸种类存储
    /// <summary>
    /// GetAllPrintSlots returns this list itself, so callers share and can alter this instance.
    /// </summary>
    static List<EquipSlot> m_PrintSlots = new List<EquipSlot>()
        { EquipSlot.Weapon ,EquipSlot.Suit,EquipSlot.Helmet,EquipSlot.Prop};

    /// <summary>
    /// All print configs, random and directional, keyed by ID; GetPrintCfg is the reader.
    /// </summary>
    static Dictionary<int, Data_Blueprint> m_PrintCfgs = new Dictionary<int, Data_Blueprint>();

    static Dictionary<EquipQuality, List<int>> m_RandomPrintIds = new Dictionary<EquipQuality, List<int>>();
    static Dictionary<EquipQuality, List<int>> m_DirPrintIds = new Dictionary<EquipQuality, List<int>>();

    static List<Data_Blueprint_GearLv> m_PrintGearLvCfgs = new List<Data_Blueprint_GearLv>();
    /// <summary>
    /// One weight array per print type, index-aligned with m_PrintGearLvCfgs.
    /// </summary>
    static Dictionary<BlueprintType, int[]> m_PrintGearLvWeights = new Dictionary<BlueprintType, int[]>();

    static Dictionary<EquipQuality, Dictionary<int, Data_Blueprint_QualityWeight>> m_PrintQualityWeightCfgs
        = new Dictionary<EquipQuality, Dictionary<int, Data_Blueprint_QualityWeight>>();

    static Dictionary<EquipQuality, Dictionary<int, Data_Blueprint_BuildOrDecompose>> m_PrintDecomposeCfgs =
        new Dictionary<EquipQuality, Dictionary<int, Data_Blueprint_BuildOrDecompose>>();
    //自动制造使用，filter部位装备的优先制造批次
    static readonly EquipSlot[] m_RandomPrintBuildGearSlots = { EquipSlot.Weapon, EquipSlot.Helmet, EquipSlot.Suit, EquipSlot.Ring, EquipSlot.Necklace };
    /// <summary>
    /// Auto-build cost mapped to its unlocking system ID; GetAutoBuildCost lists the keys and
    /// IsCostUnlock resolves the value.
    /// </summary>
    static Dictionary<int, int> m_autoBuildCostCfgs = new Dictionary<int, int>();
    /// <summary>
    /// 获得图纸部位
    /// </summary>
    public static List<EquipSlot> GetAllPrintSlots()
    {
        return m_PrintSlots;
    }

    /// <summary>
    /// 获得图纸配置
    /// </summary>
    public static Data_Blueprint GetPrintCfg(int id)
    {
        // Central print lookup; on a miss it logs and returns null, and the print getters here
        // check that null before reading fields.
        if (!m_PrintCfgs.TryGetValue(id, out Data_Blueprint cfg))
        {
            Debug.LogError($"找不到ID为{id}的图纸配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获得图纸品质
    /// </summary>
    public static EquipQuality GetPrintQuality(int id, bool isConvertByShopLv = false)
    {
        // An unknown print reports Normal1. With isConvertByShopLv set, the configured quality
        // goes through the shop-level conversion below.
        var cfg = GetPrintCfg(id);
        if (cfg == null)
            return EquipQuality.Normal1;

        if (!isConvertByShopLv)
            return cfg.Quality;

        return GetPrintQualityByShopLv(cfg.Quality);
    }

    public static EquipQuality GetPrintQualityByShopLv(EquipQuality quality)
    {
        // Only Exotic1 can change, and only once the shop level reaches 100. The loop then walks
        // the quality list from last to first and returns the first quality whose
        // ShopLvForExoticGearTransfer is at most the shop level; if none qualifies, Exotic1 is
        // kept. Example: shop level 120 with the last two entries needing 150 and 110 returns the
        // second-to-last entry's quality.
        if (quality != EquipQuality.Exotic1)
            return quality;

        int shopLv = GameEntity.DataCtrl.Blueprint.GetLv();
        if (shopLv < 100)
            return quality;

        // The bound uses the dictionary's count, which equals the list length because Init_Print
        // adds to both for each config.
        for (int i = m_PrintQualityCfgs.Count - 1; i >= 0; i--)
        {
            var qualityCfg = m_PrintQualityCfgsList[i];
            if(shopLv >= qualityCfg.ShopLvForExoticGearTransfer)
                return qualityCfg.Quality;
        }
        return quality;
    }

    /// <summary>
    /// 获得图纸种类
    /// </summary>
    public static BlueprintType GetPrintType(int id)
    {
        var cfg = GetPrintCfg(id);
        if (cfg == null)
            return BlueprintType.Random;

        return cfg.PrintType;
    }

    /// <summary>
    /// 获得图纸部位
    /// </summary>
    public static EquipSlot GetPrintSlot(int id)
    {
        // Only directional prints have a slot, taken from their gear; random prints and unknown
        // IDs give EquipSlot.None.
        var cfg = GetPrintCfg(id);
        if (cfg == null)
            return EquipSlot.None;

        if(cfg.PrintType == BlueprintType.Directional)
        {
            var directionalCfg = cfg as Data_Blueprint_Directional;
            return GetGearSlot(directionalCfg.GearId);
        }

        return EquipSlot.None;
    }

    /// <summary>
    /// 获得图纸名字
    /// </summary>
    public static string GetPrintName(int id)
    {
        var cfg = GetPrintCfg(id);
        if (cfg == null)
            return string.Empty;

        if (cfg.PrintType == BlueprintType.Directional)
        {
            var directionalCfg = cfg as Data_Blueprint_Directional;
            return GetGearName(directionalCfg.GearId);
        }

        // Random prints get a fixed placeholder name, since their gear is only chosen when built.
        return "? ? ?";
    }

    /// <summary>
    /// 获得随机图纸的Id
    /// </summary>
    public static int GetRandomPrintId() => m_RandomPrintId;
    public static PrintInfo GetRandomPrintInfo() => m_RandomPrintInfo;

    /// <summary>
    /// 获得图纸装备Id
    /// </summary>
    public static int GetPrintGearId(int printId, EquipQuality quality = EquipQuality.Normal1, int lv = 1)
    {
        // Unknown prints return -1. A random print draws a gear ID from the unlocked-gear cache
        // for the given quality and level, so the defaults Normal1 and level 1 matter there; a
        // directional print ignores both and returns its fixed gear.
        var cfg = GetPrintCfg(printId);
        if (cfg == null)
            return -1;

        if (cfg.PrintType == BlueprintType.Random)
        {
            return GetRandomGearId(quality,lv);
        }

        var dirCfg = cfg as Data_Blueprint_Directional;
        return dirCfg.GearId;
    }

    //-------------------------------------
    public static List<int> GetPrintIdsByQuality(EquipQuality quality)
    {
        // A fresh list on each call, directional IDs first and random IDs after; a quality with
        // neither gives an empty list.
        List<int> idList = new List<int>();
        if(m_DirPrintIds.TryGetValue(quality, out List<int> dirIdList))
        {
            idList.AddRange(dirIdList);
        }
        if (m_RandomPrintIds.TryGetValue(quality, out List<int> randomIdList))
        {
            idList.AddRange(randomIdList);
        }
        return idList;
    }

    public static List<int> GetUnlockedPrintIdsByQuality(EquipQuality quality)
    {
        List<int> allGear = GetPrintIdsByQuality(quality);

        // Normal1 is returned unfiltered; higher qualities keep only IDs whose gear rank and slot
        // system are unlocked.
        if (quality == EquipQuality.Normal1)
            return allGear;

        return allGear
            .Where(id => IsGearAndSlotUnlockedByDirPrintId(id))
            .ToList();
    }

    /// <summary>
    /// Ignores the quality and returns the single shared random print info.
    /// </summary>
    public static PrintInfo GetRandomRandomPrint(EquipQuality quality)
    {
        return m_RandomPrintInfo;
    }

    public static PrintInfo GetRandomDirPrint(EquipQuality quality)
    {
        // Three outcomes: default when the quality has no directional prints (logged as an error),
        // PrintInfo(-1, 0) when none of them is unlocked, otherwise one unlocked print picked at
        // random with a level from GetRandomPrintLv.
        if(!m_DirPrintIds.TryGetValue(quality, out var printIds) 
            || printIds.Count == 0)
        {
            Debug.LogError($"没有EquipQuality为{quality}的定向图纸");
            return default;
        }

        var unlockedPrintIds = printIds
            .Where(IsGearAndSlotUnlockedByDirPrintId);

        if(unlockedPrintIds == null || unlockedPrintIds.Count() == 0)
        {
            return new PrintInfo(-1, 0);
        }

        int printId = RandomUtils.GetRandomInList(unlockedPrintIds.ToList());
        int lv = GetRandomPrintLv();

        return new PrintInfo(printId, lv);
    }

    static bool IsGearAndSlotUnlockedByDirPrintId(int blueprintId)
    {
        var cfg = GetPrintCfg(blueprintId) as Data_Blueprint_Directional;
        return IsGearAndSlotUnlockedByGearId(cfg.GearId);
    }

    static bool IsGearAndSlotUnlockedByGearId(int gearId)
    {
        // Both must hold: the shop rank reaches the gear's unlock rank, and the system tied to the
        // gear's dressed slot is unlocked.
        int slotId = GetSlotIdByGearId(gearId);
        return IsGearUnlocked(gearId) 
            && IsSlotUnlocked(slotId);
    }

    /// <summary>
    /// Rolls an index over the directional weights and adds that entry's offset to the shop level,
    /// clamped to 1..max shop level. Example: shop level 40 and offset -2 give 38; shop level 1 and
    /// offset -3 give -2, clamped to 1.
    /// </summary>
    static int GetRandomPrintLv()
    {
        int shopLv = GameEntity.DataCtrl.Blueprint.GetLv();
        var weights = GetPrintGearLvWeights(BlueprintType.Directional);
        var index = RandomUtils.GetRandomIndexOfWeights(weights);
        var lv = shopLv + m_PrintGearLvCfgs[index].OffsetBetweenGearLvAndShopLv;
        var maxLv = GetMaxShopLv();
        return Math.Clamp(lv, 1, maxLv);
    }

    //-------------------------------------

    /// <summary>
    /// 获得图纸制造所需道具（制造所有物品）
    /// </summary>
    public static BasePropDetail[] GetPrintBuildNeedProps(PrintInfo printInfo)
    {
        var cfg = GetPrintCfg(printInfo.BlueprintId);
        if (cfg == null)
            return new BasePropDetail[0];
        int lv = printInfo.Lv;
        // The random print's stored level is replaced by the current shop level, so its cost
        // follows the shop; other prints are priced at their own level. Both then use the quality
        // and level table.
        if(printInfo.BlueprintId == m_RandomPrintId)
        {
            lv = GameEntity.DataCtrl.Blueprint.GetLv();
        }
        return GetPrintBuildNeedProps(cfg.Quality, lv);
    }

    public static AffixType[] GetPrintAffixArray(int blueprintId)
    {
        var cfg = GetPrintCfg(blueprintId);
        if (cfg == null)
            return new AffixType[0];

        // Random prints carry no inherent affixes; directional prints return the config's own
        // array.
        if (cfg.PrintType == BlueprintType.Random)
        {
            return new AffixType[0];
        }
        return (cfg as Data_Blueprint_Directional).AffixArray;
    }

    public static PrintInfo GetPrintInfoById(int printId)
    {
        var cfg = GetPrintCfg(printId);
        if (cfg == null)
            return default;

        // Random prints get level 0 here; directional prints take the current shop level.
        int lv = 0;
        if(cfg.PrintType == BlueprintType.Directional)
        {
            //定制图纸随装备升级
            lv = GameEntity.DataCtrl.Blueprint.GetLv();
        }
        return new PrintInfo(printId, lv);
    }

    public static bool IsAnyPrintInListBetterThanDressed(
        IEnumerable<PrintInfo> printInfos)
    {
        // Returns at the first print that beats the dressed gear; an empty sequence gives false.
        foreach (PrintInfo info in printInfos)
        {
            if (IsPrintBetterThanDressed(info))
                return true;
        }

        return false;
    }

    public static bool IsPrintBetterThanDressed(PrintInfo info)
    {
        // Only directional prints can be compared, because only they map to a fixed gear; the
        // comparison uses the print's own level and quality.
        if (!TryGetDirPrintGear(info,out GearInfo gear))
            return false;

        return IsGearIncomeHigherThanDressed(gear);
    }

    public static EquipSlot GetRandomSlot()
    {
        // Picks one of weapon, helmet, suit, ring or necklace through RandomUtils.
        return RandomUtils.GetRandomInArray(m_RandomPrintBuildGearSlots);
    }

    public static bool IsAnyPrintOwnedCanBuildGear()
    {
        // True as soon as one owned print has enough materials; owning no prints gives false.
        var all = GameEntity.DataCtrl.Blueprint.GetAllBlueprints();
        foreach (var info in all)
        {
            if (IsPrintCanBuildGear(info))
                return true;
        }
        return false;
    }

    public static bool CanBuildBtnShowRed()
    {
        // The red dot shows when the print with ID 1 can be built, or when some print that would
        // beat the dressed gear can be built; in the second test the income check runs first, so
        // materials are only checked for improving prints.
        var all = GameEntity.DataCtrl.Blueprint.GetAllBlueprints();
        // 有随机图纸且可制造
        if (all.Any(p => p.BlueprintId == 1 && IsPrintCanBuildGear(p)))
            return true;
        // 有图纸比已穿戴的防具收益更大
        if (all.Any(p => IsPrintIncomeHigherThanDressed(p) && IsPrintCanBuildGear(p)))
            return true;
        return false;
    }

    public static bool IsPrintCanBuildGear(PrintInfo info)
    {
        return IsPropEnoughBuildGear(info, out _);
    }

    /// <summary>
    /// Checks needed items in order and reports the first one that falls short; notEnoughPropID is
    /// 0 when all suffice, including when nothing is needed.
    /// </summary>
    public static bool IsPropEnoughBuildGear(PrintInfo info, out int notEnoughPropID)
    {
        var needProps = GetPrintBuildNeedProps(info);
        foreach (var prop in needProps)
        {
            if (!GameEntity.BackpackCtrl.CheckCountIsEnough(prop.AwardPropID, prop.AwardPropCount))
            {
                notEnoughPropID = prop.AwardPropID;
                return false;
            }
        }
        notEnoughPropID = 0;
        return true;
    }

    public static bool TryGetDirPrintGear(PrintInfo info, out GearInfo gear)
    {
        gear = default;

        var cfg = GetPrintCfg(info.BlueprintId);
        if (cfg == null) 
            return false;
        if (cfg.PrintType != BlueprintType.Directional) 
            return false;
        var dirCfg = cfg as Data_Blueprint_Directional;
        // The gear is assembled from the print with no random roll: print level, print quality and
        // the configured affixes.
        gear = new GearInfo(dirCfg.GearId, info.Lv, info.Quality, info.BlueprintId, dirCfg.AffixArray);
        return true;
    }
    /// <param name="isExplosion">引导内道具爆率设置为100%</param>
    public static GearInfo GetRandomGear(PrintInfo info,out bool isExplosion)
    {
        // isExplosion starts false and turns true only when the rolled quality is above the
        // print's quality, which can happen only for Normal1 prints, since other qualities pass
        // through unchanged.
        isExplosion = false;
        // 获得图纸装备Id-----------------
        // 图纸种类
        BlueprintType printType = BlueprintCfgHelper.GetPrintType(info.BlueprintId);
        // 图纸品质
        EquipQuality printQuality = info.Quality;
        // 随机图纸的装备熟练度等级
        int proficiencyLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();

        // 装备等级
        int lv;
        // Random prints roll their level from the random-type weights; directional prints use the
        // level stored on the PrintInfo.
        if (printType == BlueprintType.Random)
            lv = GetGearRandomLv();
        else
            lv = info.Lv;
        int id = 0;
        EquipQuality newGearQuality;
        //引导阶段
        if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.Print))
        {
            // During the print guide the gear ID is fixed at 1000 with Normal1 quality and nothing
            // is rolled, so isExplosion stays false.
            id = 1000;
            newGearQuality = EquipQuality.Normal1;
        }
        else
        {
            newGearQuality = GetGearRandomQuality(printQuality, proficiencyLv);
            if (newGearQuality > printQuality)
                isExplosion = true;
            // For a random print the gear ID is drawn from the unlocked cache by rolled quality
            // and level, so RefreshUnlockedGearCache must have run; otherwise it logs and yields
            // -1.
            id = GetPrintGearId(info.BlueprintId, newGearQuality, lv);
        }
            


        // 装备词条
        AffixType[] inherentAffixes = GetPrintAffixArray(info.BlueprintId);

        // Inherent affixes from a directional print come first, then random ones fill up to the
        // quality's affix count.
        AffixType[] affixes = GetGearRandomAffixes(newGearQuality, inherentAffixes);

        return new GearInfo(id, lv, newGearQuality, info.BlueprintId, affixes);
    }

    public static bool IsPrintIncomeHigherThanDressed(PrintInfo info)
    {
        // ID 1 is never reported as an improvement.
        if (info.BlueprintId == 1)
            return false;
        // The gear ID is looked up with Normal1, which matters only for random prints, and the
        // quality is the print's configured quality without shop conversion; no affixes are added.
        var gear = new GearInfo(
            GetPrintGearId(info.BlueprintId, EquipQuality.Normal1),
            info.Lv,
            GetPrintQuality(info.BlueprintId),
            info.BlueprintId,
            Array.Empty<AffixType>());
        return IsGearIncomeHigherThanDressed(gear);
    }


    #region 制造或者分解时处理顺序
    public static int[] GetAutoBuildCost()
    {
        return m_autoBuildCostCfgs.Keys.ToArray();
    }

    public static bool IsCostUnlock(int cost)
    {
        // An unknown cost maps to system ID 0, which is then cast to SystemIDEnum for the unlock
        // check.
        int sysID = GetSysIDByBlueprintCost(cost);
        return GameEntity.SystemCtrl.IsSystemUnlock((SystemIDEnum)sysID);
    }

    public static int GetSysIDByBlueprintCost(int cost)
    {
        return m_autoBuildCostCfgs.ContainsKey(cost) ? m_autoBuildCostCfgs[cost] : 0;
    }
    #endregion
    #endregion

    #region 图纸装备部分

    /// <summary>
    /// 获得图纸装备等级对应的权重
    /// </summary>
    static int[] GetPrintGearLvWeights(BlueprintType type)
    {
        // Uses the indexer, so calling it before Init_Print throws KeyNotFoundException.
        return m_PrintGearLvWeights[type];
    }

    /// <summary>
    /// 获得随机图纸随机到的装备等级
    /// </summary>
    static int GetGearRandomLv()
    {
        //两条等级线：店铺等级+图纸装备等级的偏移值
        int shopLv = GameEntity.DataCtrl.Blueprint.GetLv();
        // Same roll as GetRandomPrintLv but with the random-type weights, then clamped to 1..max
        // shop level.
        var weights = GetPrintGearLvWeights(BlueprintType.Random);
        var index = RandomUtils.GetRandomIndexOfWeights(weights);
        var lv = shopLv + m_PrintGearLvCfgs[index].OffsetBetweenGearLvAndShopLv;
        var maxLv = GetMaxShopLv();
        return Math.Clamp(lv, 1, maxLv);
    }
    /// <summary>
    /// 计算随机图纸制造装备的等级范围
    /// </summary>
    public static (int min, int max) GetRandomPrintBuildGearLvRange()
    {

        int shopLv = GameEntity.DataCtrl.Blueprint.GetLv();
        int maxLv = GetMaxShopLv();

        // Every configured offset with a positive random weight is applied to the current shop
        // level, and the extremes give the range. Example: shop level 10 and offsets -1, 0 and 2
        // give (9, 12), each clamped to 1..max shop level.
        var offset = m_PrintGearLvCfgs
            .Where(cfg => cfg.Weight_Random > 0)
            .Select(cfg => cfg.OffsetBetweenGearLvAndShopLv + shopLv);

        // Enumerable.Min and Max throw on an empty sequence, so at least one gear level config
        // needs a positive random weight.
        int min = offset.Min();
        int max = offset.Max();

        min = Mathf.Clamp(min, 1, maxLv);
        max = Mathf.Clamp(max, 1, maxLv);

        return (min, max);
    }
    //--------------------------------

    static Dictionary<EquipQuality, Data_Gear_Quality> m_GearQualityCfgs = new Dictionary<EquipQuality, Data_Gear_Quality>();
    /// <summary>
    /// 获得图纸品质权重
    /// </summary>
    public static Data_Blueprint_QualityWeight GetPrintQualityWeightCfg(EquipQuality quality, int proficincyLv)
    {
        // A missing quality returns null right away; a missing proficiency level logs and returns
        // null through the failed TryGetValue.
        if (!m_PrintQualityWeightCfgs.TryGetValue(quality, out Dictionary<int, Data_Blueprint_QualityWeight> cfgsOfQuality))
        {
            Debug.LogError($"找不到EquipQuliaty为{quality}的图纸品质权重配置");
            return null;
        }

        if (!cfgsOfQuality.TryGetValue(proficincyLv, out Data_Blueprint_QualityWeight cfg))
        {
            Debug.LogError($"找不到ProficiencyLv为{proficincyLv}的图纸品质权重配置");
        }

        return cfg;
    }

    /// <summary>
    /// 图纸制造时随机到的装备品质
    /// </summary>
    static EquipQuality GetGearRandomQuality(EquipQuality printQuality, int proficiencyLv)
    {
        //随机图纸可产出的最高等级，受图纸熟练度影响
        if (printQuality == EquipQuality.Normal1)
        {
            // Only Normal1 prints roll a quality from the weight config for the current
            // proficiency level; any other print quality is returned unchanged.
            var weightCfg = GetPrintQualityWeightCfg(printQuality, proficiencyLv);
            return weightCfg.GetRandomQuality();
        }


        //定向图纸品质决定装备品质
        return printQuality;
    }

    /// <summary>
    /// 获得图纸分解相关的配置
    /// </summary>
    public static Data_Blueprint_BuildOrDecompose GetPrintDecomposeCfg(EquipQuality quality, int printLv)
    {
        // Two-level lookup like the weight lookup: missing quality returns null, missing level
        // logs and returns null.
        if (!m_PrintDecomposeCfgs.TryGetValue(quality, out Dictionary<int, Data_Blueprint_BuildOrDecompose> cfgsOfQuality))
        {
            Debug.LogError($"找不到EquipQuliaty为{quality}的图纸分解配置");
            return null;
        }

        if (!cfgsOfQuality.TryGetValue(printLv, out Data_Blueprint_BuildOrDecompose decomposeCfg))
        {
            Debug.LogError($"找不到PrintLv为{printLv}的图纸分解配置");
        }

        return decomposeCfg;
    }

    /// <summary>
    /// 获得图纸制造所需道具
    /// </summary>
    public static BasePropDetail[] GetPrintBuildNeedProps(EquipQuality quality, int printLv)
    {
        var cfg = GetPrintDecomposeCfg(quality, printLv);
        if (cfg == null)
            return new BasePropDetail[0];

        // Item IDs and counts come from parallel config arrays and are paired by
        // BasePropDetail.Create.
        return BasePropDetail.Create(cfg.BuildNeedPropIds, cfg.BuildNeedPropNums);
    }

    /// <summary>
    /// 获得图纸分解所得图纸数量
    /// </summary>
    public static int GetPrintDecomposeGetPrintNums(EquipQuality quality, int printLv)
    {
        var cfg = GetPrintDecomposeCfg(quality, printLv);
        if (cfg == null)
            return 0;

        return cfg.RandomPrintNums;
    }
    /// <summary>
    /// 获得图纸分解所得图纸数量
    /// </summary>
    public static int GetPrintDecomposeGetPrintNums(PrintInfo printInfo)
    {
        // Decomposition yield is keyed by the print's configured quality and its stored level.
        var cfg = GetPrintCfg(printInfo.BlueprintId);
        if (cfg == null)
            return 0;

        return GetPrintDecomposeGetPrintNums(cfg.Quality, printInfo.Lv);
    }
    /// <summary>
    /// 获得图纸分解所得图纸数量
    /// </summary>
    public static int GetPrintsDecomposeGetPrintNums(IEnumerable<PrintInfo> printInfos)
    {
        // Sums yields over all prints; an empty sequence gives 0, and unknown prints add 0.
        int nums = 0;
        foreach (PrintInfo printInfo in printInfos)
        {
            nums += GetPrintDecomposeGetPrintNums(printInfo);
        }

        return nums;
    }
    #endregion
    #endregion

    #region 图纸装备
    //-----------------------
    public static void Init_Gear(Data_Gear_Quality[] gearQualityCfgs,
        Data_Gear_DressedSlot[] gearDressedSlots,
        Data_Gear[] gearCfgs, Data_Gear_Attr[] gearAttrCfgs,
        Data_Gear_Affix[] gearAffixCfgs, Data_Gear_AffixAttr[] gearAffixAttrCfgs)
    {
        // Fills the quality, dressed-slot, gear, attribute, affix and affix-attribute caches.
        // RefreshUnlockedGearCache builds from m_GearIds, so it only finds gear after this has
        // run.
        foreach (var cfg in gearQualityCfgs)
        {
            m_GearQualityCfgs.Add(cfg.Quality, cfg);
        }

        foreach(var cfg in gearDressedSlots)
        {
            // Each dressed slot is indexed three ways: by slot ID, by device table ID and by
            // system ID; a repeated device table or system ID throws.
            m_GearDressedSlots.Add(cfg.Id, cfg);
            m_DeviceTableId2GearDressedSlotIdDic.Add(cfg.DeviceTableID, cfg.Id);
            m_SystemID2GearDressedSlotIdDic.Add(cfg.SystemID, cfg.Id);
        }
        // Slot IDs are copied into an array once, after every slot has been added.
        m_GearDressedSlotIds = m_GearDressedSlots.Keys.ToArray();

        foreach (Data_Gear cfg in gearCfgs)
        {
            m_GearCfgs.Add(cfg.GearId, cfg);

            // A gear is registered under each quality from QualityRange[0] to QualityRange[1] in
            // steps of 10 and under each level of LvRange inclusive, so a start s and end e give
            // s, s+10 and so on while not above e. A start above the end registers nothing.
            for (EquipQuality quality = cfg.QualityRange[0]; quality <= cfg.QualityRange[1]; quality += 10)
            {
                var gearIdsOfLvRange = m_GearIds.GetOrAdd(quality);

                for (int lv = cfg.LvRange[0]; lv <= cfg.LvRange[1]; lv++)
                {
                    gearIdsOfLvRange.GetOrAdd(lv).Add(cfg.GearId);
                }
            }

            // Gear is also grouped by the shop rank that unlocks it, read by
            // GetUnlockedGearIdsByRank.
            m_GearIdsByRank.GetOrAdd(cfg.UnlockNeedShopRank).Add(cfg.GearId);
        }

        foreach(Data_Gear_Attr cfg in gearAttrCfgs)
        {
            // Attribute configs nested by quality, then gear level.
            var gearAttrOfQuality = m_GearAttrCfgs.GetOrAdd(cfg.Quality);
            gearAttrOfQuality.Add(cfg.GearLv, cfg);
        }

        foreach (var cfg in gearAffixCfgs)
        {
            m_GearAffixCfgs.Add(cfg.Affix, cfg);
        }

        foreach (var cfg in gearAffixAttrCfgs)
        {
            var gearAffixAttrOfQuality = m_GearAffixAttrCfgs.GetOrAdd(cfg.Quality);
            gearAffixAttrOfQuality.Add(cfg.Affix, cfg);
            // Every affix attribute is stored, but only those with positive weight enter the
            // random pool; the affix list and weight list are appended together, so index i of one
            // matches index i of the other.
            if(cfg.Weight > 0)
            {
                m_GearAffixTypes.GetOrAdd(cfg.Quality).Add(cfg.Affix);
                m_GearAffixWeights.GetOrAdd(cfg.Quality).Add(cfg.Weight);
            }
        }
    }

    /// <summary>
    /// 获得图纸装备品质配置
    /// </summary>
    public static Data_Gear_Quality GetGearQualityCfg(EquipQuality quality)
    {
        // Logs and returns null when the quality has no gear config.
        if (!m_GearQualityCfgs.TryGetValue(quality, out Data_Gear_Quality cfg))
        {
            Debug.LogError($"找不到EquipQuality为{quality}的图纸装备品质配置");
        }

        return cfg;
    }
    /// <summary>
    /// Builds a new list of the configured gear qualities on each access.
    /// </summary>
    public static List<EquipQuality> GearQualityList => m_GearQualityCfgs.Keys.ToList();

    /// <summary>
    /// 获得图纸装备碎片图标资源路径
    /// </summary>
    public static string GetGearPieceIconPath(EquipQuality quality)
    {
        var cfg = GetGearQualityCfg(quality);
        if (cfg == null)
            return string.Empty;
        return cfg.GearPieceIconPath;
    }

    /// <summary>
    /// 获得图纸品质对应的装备碎片道具Id
    /// </summary>
    public static int GetGearPiecePropId(EquipQuality quality)
    {
        var cfg = GetGearQualityCfg(quality);
        if (cfg == null)
            return -1;

        return cfg.PiecePropId;
    }

    public static Data_Gear_Quality GetPrintQualityCfgByPropId(int propId)
    {
        // First quality config whose piece item matches; null when none does.
        return m_GearQualityCfgs.Values.FirstOrDefault(e => e.PiecePropId == propId);
    }

    /// <summary>
    /// 获得Quality品质装备的词条数量
    /// </summary>
    public static int GetGearAffixNum(EquipQuality quality)
    {
        var cfg = GetGearQualityCfg(quality);
        if (cfg == null)
            return 0;
        return cfg.AffixNum;
    }
    #endregion

    #region 装备穿戴槽位
    /// <summary>
    /// Dressed slot configs by slot ID, with the two maps below resolving device table ID and
    /// system ID back to slot ID; all three are filled in Init_Gear.
    /// </summary>
    static Dictionary<int, Data_Gear_DressedSlot> m_GearDressedSlots = new Dictionary<int, Data_Gear_DressedSlot>();
    static Dictionary<int, int> m_DeviceTableId2GearDressedSlotIdDic = new Dictionary<int, int>();
    static Dictionary<SystemIDEnum, int> m_SystemID2GearDressedSlotIdDic = new Dictionary<SystemIDEnum, int>();
    /// <summary>
    /// 获得装备穿戴槽位配置
    /// </summary>
    public static Data_Gear_DressedSlot GetGearDressedSlotCfg(int slotId)
    {
        if(!m_GearDressedSlots.TryGetValue(slotId, out var cfg))
        {
            Debug.LogError($"找不到Id为{slotId}的Data_Gear_DressedSlot配置");
        }

        return cfg;
    }

    public static SystemIDEnum GetSystemIDBySlotId(int slotId)
    {
        var cfg = GetGearDressedSlotCfg(slotId);
        if (cfg == null)
            return SystemIDEnum.None;

        return cfg.SystemID;
    }

    public static bool TryGetSlotIdBySystemID(SystemIDEnum systemID, out int slotId)
    {
        return m_SystemID2GearDressedSlotIdDic.TryGetValue(systemID, out slotId);
    }

    public static bool IsSlotUnlocked(int slotId)
    {
        // A slot unlock is a system unlock: the slot's system ID is checked, and an unknown slot
        // checks SystemIDEnum.None.
        return GameEntity.SystemCtrl.IsSystemUnlock(GetSystemIDBySlotId(slotId));
    }

    /// <summary>
    /// 获得装备穿戴槽位对应的设备表Id
    /// </summary>
    public static int GetDeviceTableIdBySlotId(int slotId)
    {
        var cfg = GetGearDressedSlotCfg(slotId);
        if (cfg == null)
            return -1;

        return cfg.DeviceTableID;
    }

    public static int GetSlotIdByDeviceId(int deviceId)
    {
        return GetSlotIdByDeviceTableId(DeviceCfgHelper.GetDeviceTableIdByDeviceId(deviceId));
    }

    public static int GetSlotIdByDeviceTableId(int deviceTableId)
    {
        // Uses the indexer with no error logging, so an unregistered device table ID throws
        // KeyNotFoundException, unlike the logging lookups elsewhere.
        return m_DeviceTableId2GearDressedSlotIdDic[deviceTableId];
    }

    static int[] m_GearDressedSlotIds;
    public static int[] GetGearDressedSlotIds()
    {
        return m_GearDressedSlotIds;
    }

    public static int GetSlotIdByAdventurerTypeAndEquipSlot(AdventurerType adventurerType, EquipSlot slot)
    {
        return GetSlotIdByDeviceTableId(DeviceCfgHelper.GetDeviceTableIdByAdventurerTypeAndEquipSlot(adventurerType, slot));
    }
    public static int GetSlotIdByGearId(int gearId)
    {
        // A gear's slot ID is derived, not stored: adventurer type and equip slot pick a device
        // table, which maps back to a slot ID.
        var type = GetGearAdventurerType(gearId);
        var slot = GetGearSlot(gearId);
        return GetSlotIdByAdventurerTypeAndEquipSlot(type, slot);
    }
    /// <summary>
    /// 获取穿戴于指定装备槽位中图纸装备的装备表Id与品质
    /// </summary>
    public static bool TryGetDressedGearEquipIdAndQualityBySlotId(int slotId, out int equipId, out EquipQuality quality)
    {
        equipId = -1;
        quality = EquipQuality.None;
        // Each early return leaves equipId at -1 and quality at None: activity scene, locked
        // blueprint system, empty slot, or missing gear record.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene) //活动场景不触发
            return false;
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint))
            return false;

        if (!GameEntity.DataCtrl.Blueprint.TryGetDressedGearUniqueId(slotId, out var uniqueId))
            return false;

        if (!GameEntity.DataCtrl.Blueprint.TryGetGearInfo(uniqueId, out GearInfo gearInfo))
            return false;

        equipId = GetGearEquipId(gearInfo.GearId);
        quality = gearInfo.Quality;
        return true;
    }

    public static bool TryGetDressedGearEquipIdAndQualityByDeviceId(int deviceId, out int  equipId, out EquipQuality quality)
    {
        // The device is mapped to its slot first, so an unregistered device table throws before
        // any check runs.
        return TryGetDressedGearEquipIdAndQualityBySlotId(GetSlotIdByDeviceId(deviceId), out  equipId, out quality);
    }
    
    
    public static bool TryGetDressedGearUidByDeviceId(int deviceId,out  int gearUniqueId)
    {
        int slotId = GetSlotIdByDeviceId(deviceId);
        // Skips the activity-scene and unlock checks above and reports only whether the slot holds
        // gear.
        if(GameEntity.DataCtrl.Blueprint.TryGetDressedGearUniqueId(slotId, out gearUniqueId))
        {
            return true;
        }
        return false;
    }

    public static bool IsDeviceIdRelatedToSlotId(int deviceId, int slotId)
    {
        // A device relates to a slot when both resolve to the same device table ID; an unknown
        // slot gives -1 on the slot side.
        return DeviceCfgHelper.GetDeviceTableIdByDeviceId(deviceId) == GetDeviceTableIdBySlotId(slotId);
    }

    public static bool IsProductIdRelatedToSlotId(int productId, int slotId)
    {
        // The product is first resolved to a device in the current scene; no such device gives
        // false.
        if (!DeviceCfgHelper.TryGetDeviceIdByTerrainIdAndProductId(
            GameEntity.DataCtrl.TerrainData.CurrentScene, productId, out int deviceId))
            return false;

        return IsDeviceIdRelatedToSlotId(deviceId, slotId);
    }

    public static bool TryGetTerrainDefaultEquipIdBySlotId(int slotId,out int equipId)
    {
        equipId = -1;

        // -1 from the device table means no default equipment and is reported as false.
        int equipTableDefaultEquipId = DeviceCfgHelper.GetDeviceTableDefaultEquipId(GetDeviceTableIdBySlotId(slotId));
        if (equipTableDefaultEquipId == -1)
            return false;

        equipId = equipTableDefaultEquipId;
        return true;
    }

    /// <summary>
    /// 获取穿戴于所有装备槽位中图纸装备的唯一Id
    /// </summary>
    public static Dictionary<int,int> GetAllDressedGearUniqueIds() => GameEntity.DataCtrl.Blueprint.GetAllDressedGears();
    #endregion

    #region 图纸装备
    /// <summary>
    /// Gear configs by ID, filled in Init_Gear.
    /// </summary>
    static Dictionary<int, Data_Gear> m_GearCfgs = new Dictionary<int, Data_Gear>();
    /// <summary>
    /// Quality, then level, then every gear ID registered for that pair, including gear not yet
    /// unlocked.
    /// </summary>
    static Dictionary<EquipQuality, Dictionary<int, List<int>>> m_GearIds = new Dictionary<EquipQuality, Dictionary< int, List<int>>>();
    static Dictionary<int, List<int>> m_GearIdsByRank = new Dictionary<int, List<int>>();
    /// <summary>
    /// 获得图纸装备配置
    /// </summary>
    public static Data_Gear GetGearCfg(int gearId)
    {
        if (!m_GearCfgs.TryGetValue(gearId, out var cfg))
        {
            Debug.LogError($"找不到GearId为{gearId}的图纸装备配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获得图纸装备对应的EquipId
    /// </summary>
    public static int GetGearEquipId(int gearId)
    {
        var cfg = GetGearCfg(gearId);
        if (cfg == null)
            return -1;
        return cfg.EquipId;
    }

    /// <summary>
    /// 解锁该图纸装备所需武器店阶级
    /// </summary>
    public static int GetGearUnlockNeedShopRank(int gearId)
    {
        var cfg = GetGearCfg(gearId);
        if (cfg == null)
            return -1;
        return cfg.UnlockNeedShopRank;
    }

    /// <summary>
    /// 图纸装备是否已解锁
    /// </summary>
    public static bool IsGearUnlocked(int gearId)
    {
        int shopRank = GameEntity.DataCtrl.Blueprint.GetRank();
        int unlockRank = GetGearUnlockNeedShopRank(gearId);
        // A missing gear config gives an unlock rank of -1, which any shop rank of -1 or more
        // meets.
        return shopRank >= unlockRank;
    }
    /// <summary>
    /// 刷新所有部位装备解锁状态的缓存,会存下当前部位已解锁装备的IDs
    /// </summary>
    public static void RefreshUnlockedGearCache()
    {
        // Rebuilds the unlocked subset of m_GearIds for each quality and level. Existing lists are
        // cleared and refilled rather than replaced, so a list reference taken earlier sees the
        // new contents. The cache reflects unlock state only as of the last call.
        foreach (var qualityPair in m_GearIds)
        {
            EquipQuality quality = qualityPair.Key;
            var slotCache = m_UnlockedGearIdsCache.GetOrAdd(quality);

            foreach (var lvPair in qualityPair.Value)
            {
                int lv = lvPair.Key;
                var list = lvPair.Value;

                if (!slotCache.TryGetValue(lv, out var unlockedList))
                {
                    unlockedList = new List<int>();
                    slotCache[lv] = unlockedList;
                }
                else
                {
                    unlockedList.Clear();
                }

                foreach (int id in list)
                {
                    if (IsGearAndSlotUnlockedByGearId(id))
                        unlockedList.Add(id);
                }
            }
        }
    }

    static int GetRandomGearId(EquipQuality quality,int lv)
    {
        // Both quality and level must be present in the cache; a list that exists but holds no
        // unlocked gear is still passed to RandomUtils.
        if (m_UnlockedGearIdsCache.TryGetValue(quality, out var printGears)
            && printGears.TryGetValue(lv, out var unlockedId))
        {
            return RandomUtils.GetRandomInList(unlockedId);
        }
        Debug.LogError($"GetRandomGearId: 缓存中找不到品质={quality}, 等级={lv}的装备数据");
        return -1;
    }


    /// <summary>
    /// 装备的冒险者类型
    /// </summary>
    public static AdventurerType GetGearAdventurerType(int gearId)
    {
        var cfg = GetGearCfg(gearId);
        if (cfg == null)
            return AdventurerType.None;
        return cfg.AdventurerType();
    }

    /// <summary>
    /// 获得图纸装备部位
    /// </summary>
    public static EquipSlot GetGearSlot(int gearId)
    {
        var cfg = GetGearCfg(gearId);
        if (cfg == null)
            return EquipSlot.None;
        return cfg.Slot();
    }

    //--------------------------

    /// <summary>
    /// 获得图纸装备名称
    /// </summary>
    public static string GetGearName(int gearId)
    {
        var cfg = GetGearCfg(gearId);
        if (cfg == null)
            return string.Empty;
        return cfg.Name();
    }

    /// <summary>
    /// 获得图纸装备图标资源路径
    /// </summary>
    public static string GetGearIconPath(int gearId)
    {
        var cfg = GetGearCfg(gearId);
        if (cfg == null)
            return string.Empty;
        return cfg.IconPath();
    }

    /// <summary>
    /// 列表中是否有装备的收益大于当前穿戴的装备
    /// </summary>
    public static bool IsAnyGearInListIncomeHigherThanDressed(List<GearInfo> gearInfos)
    {
        foreach (var info in gearInfos)
        {
            if (IsGearIncomeHigherThanDressed(info))
                return true;
        }
        return false;
    }
    
    /// <summary>
    /// 装备的收益比已穿戴的装备更高
    /// </summary>
    public static bool IsGearIncomeHigherThanDressed(GearInfo gearInfo)
    {
        // Gear already dressed never counts as an improvement; an empty slot makes any other gear
        // an improvement.
        bool isGearDressed = GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId);
        if (isGearDressed)
        {
            return false;
        }

        int slotId = GetSlotIdByGearId(gearInfo.GearId);

        if (!GameEntity.DataCtrl.Blueprint.IsSlotDressed(slotId))
            return true;

        // The TryGet result is not checked because the slot was confirmed dressed just above.
        GameEntity.DataCtrl.Blueprint.TryGetGearInfoBySlotId(slotId, out var dressedGear);
        return gearInfo.IsIncomeHigherThan(dressedGear);
    }
    /// <summary>
    /// 获取每个槽位拥有的装备中，收益最高的装备
    /// </summary>
    public static Dictionary<int, GearInfo> GetHighestIncomeGearForEachSlotId()
    {
        // Groups all owned gear by derived slot ID. The first gear seen in a slot is kept, later
        // gear replaces it if its income is higher, and on an exact tie in IncomeAdditionPercent
        // the dressed one wins. Example: two gears at 12 percent, the second dressed, leave the
        // dressed one.
        Dictionary<int, GearInfo> result = new Dictionary<int, GearInfo>();

        var allGears = GameEntity.DataCtrl.Blueprint.GetAllGears();

        foreach (var gearInfo in allGears)
        {
            int slotId = GetSlotIdByGearId(gearInfo.GearId);
            if (!result.TryAdd(slotId, gearInfo))
            {
                if (gearInfo.IsIncomeHigherThan(result[slotId]))
                {
                    result[slotId] = gearInfo;
                }
                else if (gearInfo.IncomeAdditionPercent == result[slotId].IncomeAdditionPercent
                    && GameEntity.DataCtrl.Blueprint.IsGearDressed(gearInfo.UniqueId))
                {
                    result[slotId] = gearInfo;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 检查装备是否达到目标品质或目标提示条件
    /// </summary>
    public static bool CheckGearMeetTarget(GearInfo gearInfo,EquipQuality tragetQuality,bool needBoth)
    {
        // Quality is compared by enum order; needBoth chooses between requiring both conditions
        // and accepting either.
        bool isHigherQuality = gearInfo.Quality >= tragetQuality;
        bool isUpgradeGear = IsGearIncomeHigherThanDressed(gearInfo);
        if(needBoth)
            return isHigherQuality && isUpgradeGear;
        return isHigherQuality || isUpgradeGear;
    }

    public static List<int> GetUnlockedGearIdsByRank(int rank)
    {
        // Unknown ranks get a new empty list; known ranks return the stored list itself.
        if (m_GearIdsByRank.ContainsKey(rank))
        {
            return m_GearIdsByRank[rank];
        }
        else
        {
            return new List<int>();
        }
    }
    /// <summary>
    /// Preview GearInfo per gear ID for GetUnlockedGearsByRank; keyed by ID alone, so later calls
    /// return the first instance with its level and affixes.
    /// </summary>
    static Dictionary<int, GearInfo> m_TempUnlockedGears = new Dictionary<int, GearInfo>();

    public static List<GearInfo> GetUnlockedGearsByRank(int rank)
    {
        var rankCfg = GetShopRankCfg(rank);
        if (rankCfg == null)
            return new List<GearInfo>();

        var ids = GetUnlockedGearIdsByRank(rank);
        var lv = rankCfg.LvLimit;
        // Preview gear is built at the rank's level limit with Epic1 quality, blueprint ID 0 and
        // randomly rolled affixes.
        var quality = EquipQuality.Epic1;
        var gears = new List<GearInfo>();
        foreach (var id in ids)
        {
            if (!m_TempUnlockedGears.TryGetValue(id,out var gearInfo))
            {
                var inherentAffixes = GetGearRandomAffixes(quality);
                gearInfo = new GearInfo(id, lv, quality, 0, inherentAffixes);
                m_TempUnlockedGears.Add(id, gearInfo);  
            }
            gears.Add(gearInfo);
        }

        return gears;
    }
    #endregion

    #region 图纸装备属性
    static Dictionary<EquipQuality, Dictionary<int, Data_Gear_Attr>>  m_GearAttrCfgs
       = new Dictionary<EquipQuality, Dictionary<int, Data_Gear_Attr>>();
    /// <summary>
    /// 获得品质Quality的装备，等级Lv时的装备属性配置
    /// </summary>
    public static Data_Gear_Attr GetGearAttrCfg(EquipQuality quality, int gearLv)
    {
        // Same two-level lookup pattern: missing quality returns null, missing level logs and
        // returns null.
        if (!m_GearAttrCfgs.TryGetValue(quality, out Dictionary<int, Data_Gear_Attr> cfgsOfQuality))
        {
            Debug.LogError($"找不到EquipQuality为{quality}的图纸装备属性配置");
            return null;
        }

        if (!cfgsOfQuality.TryGetValue(gearLv, out Data_Gear_Attr cfg))
        {
            Debug.LogError($"找不到GearLv为{gearLv}的图纸装备属性配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获得品质Quality的装备，等级Lv时收益提升的随机值范围
    /// </summary>
    public static (float min, float max) GetGearIncomeAdditionPercentRange(EquipQuality quality, int gearLv)
    {
        var cfg = GetGearAttrCfg(quality, gearLv);
        if (cfg == null)
            return (0, 0);

        // The range is read from the config's two-element array; a missing config gives (0, 0).
        return (cfg.IncomeAdditionPercentRange[0], cfg.IncomeAdditionPercentRange[1]);
    }

    /// <summary>
    /// 获得品质Quality的装备，等级Lv时收益提升的随机值
    /// </summary>
    public static float GetGearRandomIncomeAdditionPercent(EquipQuality quality, int gearLv)
    {
        (float min, float max) = GetGearIncomeAdditionPercentRange(quality, gearLv);
        // Draws a value within the configured range through RandomUtils.
        return RandomUtils.GetRandom(min, max);
    }

    /// <summary>
    /// 设备对应槽位是否有收益高于当前穿戴装备的图纸装备
    /// </summary>
    public static bool HaveHigherIncomeGear(int deviceId)
    {
        var bluepirntDataService = GameEntity.DataCtrl.Blueprint;
        int currGearSlotId = GetSlotIdByDeviceId(deviceId);
        // Keeps owned gear whose derived slot matches the device's slot, skipping gear ID -1.
        var gears = bluepirntDataService
            .GetAllGears()
            .Where(info => info.GearId != -1 && currGearSlotId == GetSlotIdByGearId(info.GearId)).ToList();

        if (gears == null || gears.Count == 0)
        {
            return false;
        }

        // No gear for the slot gives false; gear present but nothing dressed gives true, and so
        // does a dressed ID whose record is missing. Otherwise true only if some gear in the slot
        // beats the dressed one.
        bool isDressed = TryGetDressedGearUidByDeviceId(deviceId, out int gearUId);
        if (!isDressed)
        {
            return true;
        }
        if (!bluepirntDataService.TryGetGearInfo(gearUId, out var gearInfo))
            return true;
        foreach (var gear in gears)
        {
            if (gear.IsIncomeHigherThan(gearInfo))
                return true;
        }
        return false;
    }

    /// <summary>
    /// 获得穿戴图纸装备所提供的武器店总收益增益（百分比数值）
    /// </summary>
    public static float GetDressedGearIncomeAdditionPercent()
    {
        // 如果图纸系统未解锁，直接返回0
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint))
            return 0;

        // Sums IncomeAdditionPercent over dressed gear; unique IDs with no record add nothing, and
        // a locked blueprint system gives 0.
        float addition = 0;

        var uid2GearCfgids = GetAllDressedGearUniqueIds();
        foreach (var uid in uid2GearCfgids.Values)
        {
            if (GameEntity.DataCtrl.Blueprint.TryGetGearInfo(uid, out var dressedInfo))
                addition += dressedInfo.IncomeAdditionPercent;
        }
        return addition;
    }

    /// <summary>
    /// 获得穿戴图纸装备所提供的武器店总收益增益
    /// </summary>
    public static float GetDressedGearIncomeAddition()
    {
        // Turns the percent into a fraction: a total of 25 becomes 0.25.
        return GetDressedGearIncomeAdditionPercent() / 100f;
    }

    public static string GetDressedGearIncomeAdditionPercentStr()
    {
        // Formats the percent with a leading plus and trailing percent sign; a total of 0 still
        // shows the plus.
        float addition = GetDressedGearIncomeAdditionPercent();
        //前缀"+"
        return "+" + UnitUtils.ConvertCurrencyFormatDynamic(addition) + "%";
    }
    /// <summary>
    /// 获得图纸装备分解可获得的道具
    /// </summary>
    public static BasePropDetail[] GetGearDecomposeGetProps(GearInfo gearInfo)
    {
        var attrCfg = GetGearAttrCfg(gearInfo.Quality, gearInfo.Lv);
        if (attrCfg == null)
            return new BasePropDetail[0];

        var propIds = attrCfg.DecomposeGetPropIds;
        var propNums = attrCfg.DecomposeGetPropNums;

        // Decomposition yield depends only on the gear's quality and level through the attribute
        // config.
        return BasePropDetail.Create(propIds, propNums);
    }

    /// <summary>
    /// 获得一组图纸装备分解可获得的道具,会合并相同道具
    /// </summary>
    public static BasePropDetail[] GetGearsDecomposeGetProps(IEnumerable<GearInfo> gearInfos)
    {
        var total = new List<BasePropDetail>();

        foreach (var gearInfo in gearInfos)
        {
            total.AddRange(GetGearDecomposeGetProps(gearInfo));
        }

        // All yields are concatenated first and then merged by CombineSameProps.
        return total.CombineSameProps().ToArray();
    }
    #endregion

    #region 图纸装备词条
    static Dictionary<AffixType, Data_Gear_Affix> m_GearAffixCfgs
        = new Dictionary<AffixType, Data_Gear_Affix>();

    public static Data_Gear_Affix GetAffixCfg(AffixType affixType)
    {
        if (!m_GearAffixCfgs.TryGetValue(affixType, out var cfg))
        {
            Debug.LogError($"找不到Affix为{affixType}的图纸装备词条配置");
        }

        return cfg;
    }

    public static string GetAffixDesc(AffixType affixType)
    {
        var cfg = GetAffixCfg(affixType);
        if (cfg == null)
            return string.Empty;

        // The description field is a language ID resolved through LanguageCtrl.
        return GameEntity.LanguageCtrl.GetById(cfg.Desc);
    }

    public static EquipQuality GetAffixQuality(AffixType affixType)
    {
        var cfg = GetAffixCfg(affixType);
        if (cfg == null)
            return EquipQuality.None;

        return cfg.Quality;
    }


    static Dictionary<EquipQuality, Dictionary<AffixType, Data_Gear_AffixAttr>> m_GearAffixAttrCfgs
        = new Dictionary<EquipQuality, Dictionary<AffixType, Data_Gear_AffixAttr>>();

    public static Data_Gear_AffixAttr GetAffixAttrCfg(EquipQuality quality, AffixType affixType)
    {
        if(!m_GearAffixAttrCfgs.TryGetValue(quality,out var cfgsOfQuality))
        {
            Debug.LogError($"找不到EquipQuality为{quality}的图纸装备词条属性配置");
            return null;
        }

        if(!cfgsOfQuality.TryGetValue(affixType, out var cfg))
        {
            Debug.LogError($"找不到Affix为{affixType}的图纸装备词条属性配置");
        }

        return cfg;
    }

    public static double GetAffixAttrAdditionPercent(EquipQuality quality , AffixType affixType)
    {
        var cfg = GetAffixAttrCfg(quality, affixType);
        if (cfg == null)
            return 0;

        return cfg.Addition;
    }

    /// <summary>
    /// 获得穿戴中图纸装备的装备词条数值增益
    /// </summary>
    public static Dictionary<AffixType, double> GetDressedAffixAdditionPercent()
    {
        Dictionary<AffixType, double> additionDic = new Dictionary<AffixType, double>();

        var uid2GearCfgids = GetAllDressedGearUniqueIds();
        foreach (var uId in uid2GearCfgids.Values)
        {
            if (GameEntity.DataCtrl.Blueprint.TryGetGearInfo(uId, out var dressedInfo))
            {
                foreach (var affix in dressedInfo.Affixes)
                {
                    // Each affix's value is looked up at the quality of the gear carrying it, and
                    // repeats across gears add up. Example: two dressed gears with the same affix
                    // worth 5 and 8 give 13.
                    double addition = GetAffixAttrAdditionPercent(dressedInfo.Quality, affix);
                    if (!additionDic.ContainsKey(affix))
                        additionDic.Add(affix, 0);
                    additionDic[affix] += addition;
                }
            }
        }

        return additionDic;
    }

    /// <summary>
    /// 获得穿戴图纸装备所提供的装备词条数量增益
    /// </summary>
    public static double GetDressedAffixAdditionPercent(AffixType affixType)
    {
        // Rebuilds the whole dictionary on each call and returns 0 for affixes no dressed gear
        // has.
        if (!GetDressedAffixAdditionPercent().TryGetValue(affixType, out var addition))
            return 0;

        return addition;
    }

    /// <summary>
    /// 获得穿戴图纸装备所提供的装备词条数量增益
    /// </summary>
    public static double GetDressedAffixAddition(AffixType affixType)
    {
        // Percent to fraction: 13 becomes 0.13.
        return GetDressedAffixAdditionPercent(affixType) / 100d;
    }

    #region 词条随机

    /// <summary>
    /// Positive-weight affixes per quality, with their weights below in matching order, built
    /// together in Init_Gear.
    /// </summary>
    static Dictionary<EquipQuality, List<AffixType>> m_GearAffixTypes
        = new Dictionary<EquipQuality, List<AffixType>>();

    static Dictionary<EquipQuality, List<int>> m_GearAffixWeights
        = new Dictionary<EquipQuality, List<int>>();

    static (List<AffixType>, List<int>) GetAffixListAndWeightList(EquipQuality quality)
    {
        if(!m_GearAffixTypes.ContainsKey(quality))
        {
            Debug.LogError($"找不到EquipQuality为{quality}的图纸装备词条属性配置");
            return (null, null);
        }

        // Returns the cached lists themselves, so GetGearRandomAffixes copies them before removing
        // entries.
        return (m_GearAffixTypes[quality], m_GearAffixWeights[quality]);
    }

    /// <summary>
    /// Unlocked gear IDs by quality and level, rebuilt by RefreshUnlockedGearCache and read by
    /// GetRandomGearId.
    /// </summary>
    static Dictionary<EquipQuality, Dictionary<int, List<int>>> m_UnlockedGearIdsCache = new Dictionary<EquipQuality, Dictionary<int, List<int>>>();
    /// <summary>
    /// 获得装备的词条（固有词条加随机词条）
    /// </summary>
    static AffixType[] GetGearRandomAffixes(EquipQuality quality, params AffixType[] inherentAffixes)
    {
        // The number of random affixes is the quality's affix count minus the inherent ones; with
        // none to add, the inherent array is returned as is. Example: affix count 3 and one
        // inherent affix give two random picks.
        var inherentCount = inherentAffixes.Length;

        var randCount = GetGearAffixNum(quality) - inherentCount;
        if (randCount <= 0)
        {
            return inherentAffixes;
        }

        (var cfgAffixList, var cfgWeightList) = GetAffixListAndWeightList(quality);
        if (cfgAffixList == null || cfgWeightList == null)
        {
            return inherentAffixes;
        }

        // 移除了固有词条的列表
        var affixList = new List<AffixType>(cfgAffixList);
        // The copies drop each inherent affix at its first occurrence together with the weight at
        // the same index, so it cannot be rolled again and the lists stay aligned.
        var weightList = new List<int>(cfgWeightList);
        foreach (var inherent in inherentAffixes)
        {
            int idx = affixList.IndexOf(inherent);
            if (idx >= 0)
            {
                affixList.RemoveAt(idx);
                weightList.RemoveAt(idx);
            }
        }
        // Affix types are passed as ints with their weights; the output array is sized from the
        // result's count rather than from randCount.
        var randomList = RandomUtils.ArrayProbabilityValue(
            affixList.Select(item => (int)item).ToArray(),
            weightList.ToArray(),
            randCount);

        // Output order is inherent affixes first, then random ones.
        var all = new AffixType[randomList.Count + inherentCount];
        //填入固有词条
        for (int i = 0; i < inherentCount; i++)
        {
            all[i] = inherentAffixes[i];
        }
        //填入随机词条
        for (int i = 0; i < randomList.Count; i++)
        {
            all[i + inherentCount] = (AffixType)randomList[i];
        }

        return all;
    }
    #endregion
    #endregion

    #region 武器店
    /// <summary>
    /// Shop tables keyed by level, rank, task ID and proficiency level, with task IDs also grouped
    /// by rank.
    /// </summary>
    static Dictionary<int, Data_Shop_Lv> m_ShopLvCfgs = new Dictionary<int, Data_Shop_Lv>();
    static Dictionary<int, Data_Shop_Rank> m_ShopRankCfgs = new Dictionary<int, Data_Shop_Rank>();
    static Dictionary<int, List<int>> m_ShopRankTaskLists = new Dictionary<int, List<int>>();
    static Dictionary<int, Data_Shop_Rank_Task> m_ShopRankTaskCfgs = new Dictionary<int, Data_Shop_Rank_Task>();
    static Dictionary<int, Data_Shop_ProficiencyLv> m_ShopProficiencyLvCfgs
        = new Dictionary<int, Data_Shop_ProficiencyLv>();

    /// <summary>
    /// Highest level, rank and proficiency level seen in Init_Shop; they start at 0, so an empty
    /// table leaves 0.
    /// </summary>
    static int m_MaxShopLv;
    static int m_MaxShopRank;
    static int m_ShopMaxProficiencyLv;
    static Data_Shop_Const m_Const;

    public static readonly TaskSystemEnum TASK_SYSTEM = TaskSystemEnum.ShopRankTask;

    public static int MaxRank => m_MaxShopRank;

    public static void Init_Shop(
        Data_Shop_Const[] constCfgs,
        Data_Shop_Lv[] lvCfgs,
        Data_Shop_Rank[] rankCfgs,
        Data_Shop_Rank_Task[] rankTaskCfgs,
        Data_Shop_ProficiencyLv[] proficiencyLvCfgs)
    {
        // Only the first constants row is used; an empty array throws IndexOutOfRangeException.
        m_Const = constCfgs[0];

        foreach (var cfg in lvCfgs)
        {
            m_ShopLvCfgs.Add(cfg.Lv, cfg);
            if (cfg.Lv > m_MaxShopLv)
                m_MaxShopLv = cfg.Lv;
        }
        foreach (var cfg in rankCfgs)
        {
            m_ShopRankCfgs.Add(cfg.Rank, cfg);
            if (cfg.Rank > m_MaxShopRank)
                m_MaxShopRank = cfg.Rank;
        }
        foreach (var cfg in rankTaskCfgs)
        {
            // Task IDs are grouped by rank in config order for the per-rank task checks.
            m_ShopRankTaskLists.GetOrAdd(cfg.Rank).Add(cfg.ID);
            m_ShopRankTaskCfgs.Add(cfg.ID, cfg);
        }
        foreach (var cfg in proficiencyLvCfgs)
        {
            m_ShopProficiencyLvCfgs.Add(cfg.ProficiencyLv, cfg);
            if (cfg.ProficiencyLv > m_ShopMaxProficiencyLv)
                m_ShopMaxProficiencyLv = cfg.ProficiencyLv;
        }
    }

    #region 升级与进阶通用
    /// <summary>
    /// 计算立即完成升级时钻石花费数量
    /// </summary>
    public static int GetImmediatelyUpgradeCostDiamondCountBySeconds(double seconds)
    {
        // Cost is rate times seconds truncated toward zero, with a minimum of 1. Example: rate 0.5
        // over 3 seconds gives 1.5, truncated to 1; 1.9 seconds gives 0.95, truncated to 0 and
        // raised to 1.
        int costDiamondCnt = (int)(m_Const.DiamondCostPerSecondWhenUpgrade * seconds);
        //保证至少为1
        if (costDiamondCnt <= 0)
            costDiamondCnt = 1;

        return costDiamondCnt;
    }

    /// <summary>
    /// 获得看广告时所减去的升级时间秒数
    /// </summary>
    public static int GetWatchAdSubtractUpgradeSeconds()
    {
        return m_Const.ADSpeedUpSeconds;
    }
    #endregion

    #region 经验升级

    /// <summary>
    /// 获得武器店等级配置
    /// </summary>
    public static Data_Shop_Lv GetShopLvCfg(int lv)
    {
        if (!m_ShopLvCfgs.TryGetValue(lv, out Data_Shop_Lv cfg))
        {
            Debug.LogError($"没有Lv为{lv}的武器店等级配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获得武器店等级名称
    /// </summary>
    public static string GetShopLvName(int lv)
    {
        var cfg = GetShopLvCfg(lv);
        if (cfg == null)
            return string.Empty;

        return GameEntity.LanguageCtrl.GetById(cfg.Name);
    }

    /// <summary>
    /// 获得武器店等级升级所需经验数值
    /// </summary>
    public static long GetShopLvUpgradeNeedExp(int lv)
    {
        // A missing level config returns int.MaxValue, so experience never counts as full at that
        // level.
        var cfg = GetShopLvCfg(lv);
        if (cfg == null)
            return int.MaxValue;

        return cfg.UpgradeNeedExp;
    }

    /// <summary>
    /// 武器店等级是否已满级
    /// </summary>
    public static bool IsShopLvMax()
    {
        int currLv = GameEntity.DataCtrl.Blueprint.GetLv();
        return currLv >= m_MaxShopLv;
    }

    /// <summary>
    /// 武器店等级是否已达等级上限
    /// </summary>
    public static bool IsShopLvMaxWithLimit()
    {
        int currLv = GameEntity.DataCtrl.Blueprint.GetLv();
        int currRank = GameEntity.DataCtrl.Blueprint.GetRank();
        // The level cap comes from the current rank's LvLimit; a missing rank config gives
        // int.MaxValue, so the cap is never reached.
        return currLv >= GetShopLvLimit(currRank);
    }

    /// <summary>
    /// 武器店经验是否已达上限
    /// </summary>
    public static bool IsShopExpFull()
    {
        int currLv = GameEntity.DataCtrl.Blueprint.GetLv();
        long currExp = GameEntity.DataCtrl.Blueprint.GetExp();
        long needExp = GetShopLvUpgradeNeedExp(currLv);
        return currExp >= needExp;
    }

    /// <summary>
    /// 武器店等级是否可升级
    /// </summary>
    public static bool IsShopLvCanUpgrade()
    {
        // An upgrade needs the level below the rank cap, experience at or above the requirement,
        // and a level under 100 whatever the configured maximum.
        if (IsShopLvMaxWithLimit())
            return false;

        if (!IsShopExpFull())
            return false;

        //武器店等级不能大于100
        if (GameEntity.DataCtrl.Blueprint.GetLv() >= 100)
            return false;

        return true;
    }

    /// <summary>
    /// 武器店等级上限
    /// </summary>
    public static int GetMaxShopLv()
    {
        return m_MaxShopLv;
    }
    #endregion

    #region 阶级升级
    /// <summary>
    /// 获得武器店阶级配置
    /// </summary>
    public static Data_Shop_Rank GetShopRankCfg(int rank)
    {
        if (!m_ShopRankCfgs.TryGetValue(rank, out Data_Shop_Rank cfg))
        {
            Debug.LogError($"没有Rank为{rank}的武器店阶级配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获得武器店阶级名称
    /// </summary>
    public static string GetShopRankName(int rank)
    {
        var cfg = GetShopRankCfg(rank);
        if (cfg == null)
            return string.Empty;

        return GameEntity.LanguageCtrl.GetById(cfg.Name);
    }

    /// <summary>
    /// 获得武器店阶级对应等级上限
    /// </summary>
    public static int GetShopLvLimit(int rank)
    {
        var cfg = GetShopRankCfg(rank);
        if (cfg == null)
            return int.MaxValue;

        return cfg.LvLimit;
    }

    /// <summary>
    /// 获得武器店阶级升级所需的分钟时间数值
    /// </summary>
    public static int GetShopRankUpgradeNeedMinutes(int rank)
    {
        var cfg = GetShopRankCfg(rank);
        if (cfg == null)
            return int.MaxValue;

        return cfg.UpgradeNeedMinutes;
    }

    /// <summary>
    /// 获得武器店对应阶级离线收益小时数上限增益
    /// </summary>
    public static float GetShopRankOfflineHoursAddition(int rank)
    {
        var cfg = GetShopRankCfg(rank);
        if (cfg == null)
            return 0;
        // 如果图纸系统未解锁，直接返回0
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint))
            return 0;
        // Returns 0 when the rank config is missing or the blueprint system is locked.
        return cfg.OfflineHoursAddition;
    }

    /// <summary>
    /// 获得武器店对应阶级收益百分比增益
    /// </summary>
    public static float GetShopRankIncomePercentAddition(int rank)
    {
        var cfg = GetShopRankCfg(rank);
        if (cfg == null)
            return 0;
        // 如果图纸系统未解锁，直接返回0
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint))
            return 0;
        return cfg.IncomePercentAddition;
    }

    /// <summary>
    /// 当前武器店阶级离线收益小时数上限增益
    /// </summary>
    public static float GetCurrShopRankOfflineHoursAddtion()
    {
        int rank = GameEntity.DataCtrl.Blueprint.GetRank();
        return GetShopRankOfflineHoursAddition(rank);
    }

    /// <summary>
    /// 当前武器店阶级收益百分比增益
    /// </summary>
    public static float GetCurrShopRankIncomePercentAddtion()
    {
        int rank = GameEntity.DataCtrl.Blueprint.GetRank();
        // Only the income bonus is turned into a fraction here; the offline hours bonus is
        // returned unconverted.
        return GetShopRankIncomePercentAddition(rank) / 100f;
    }

    /// <summary>
    /// 武器店是否已达最大阶级
    /// </summary>
    public static bool IsShopRankMax()
    {
        int currRank = GameEntity.DataCtrl.Blueprint.GetRank();
        return currRank >= m_MaxShopRank;
    }

    public static bool IsShopRankMax(int rank)
    {
        return rank >= m_MaxShopRank;
    }
    /// <summary>
    /// 武器店阶级上限
    /// </summary>
    public static int GetMaxShopRank()
    {
        return m_MaxShopRank;
    }

    /// <summary>
    /// 武器店阶级是否可升级
    /// </summary>
    public static bool IsShopRankCanUpgrade()
    {
        // Checks run in order: not at max rank, no rank upgrade already running, level at the rank
        // cap, every task of the current rank completed, and experience full.
        int currRank = GameEntity.DataCtrl.Blueprint.GetRank();
        if (IsShopRankMax())
            return false;

        if (GameEntity.DataCtrl.Blueprint.IsRankUpgrading())
            return false;

        if (!IsShopLvMaxWithLimit())
            return false;

        if (!IsShopRankTaskAllCompleted(currRank))
            return false;

        if (!IsShopExpFull())
            return false;

        return true;
    }

    /// <summary>
    /// 获得武器店阶级升级剩余秒数
    /// </summary>
    public static double GetShopRankUpgradeLeftSeconds()
    {
        if (!GameEntity.DataCtrl.Blueprint.IsRankUpgrading())
            return 0;

        int currRank = GameEntity.DataCtrl.Blueprint.GetRank();
        DateTime upgradeStartTime = GameEntity.DataCtrl.Blueprint.GetRankUpgradeStartTime();
        int upgradeNeedMinutes = GetShopRankUpgradeNeedMinutes(currRank);

        // Remaining time is start plus required minutes minus now, floored at 0. Example: 30
        // required minutes started 20 minutes ago leave 600 seconds.
        double totalSeconds = (upgradeStartTime.AddMinutes(upgradeNeedMinutes) - GameEntity.DateTime.Now).TotalSeconds;
        return Math.Clamp(totalSeconds, 0, double.MaxValue);
    }

    public static bool IsShopRankHasRedDot()
    {
        return IsShopRankCanUpgrade() || IsAnyTaskAchievable();
    }

    /// <summary>
    /// Read once from the PlayerPrefs key LastState when the class initialises; the setter changes
    /// only the in-memory flag.
    /// </summary>
    static bool isCanShowRedDot = PlayerPrefs.GetInt("LastState", 0) == 1;
    public static void setIsCanShowRedDot(bool isShow)
    {
        isCanShowRedDot = isShow;
    }
    public static bool isShopLvHasRedDot()
    {
        // The level red dot needs the flag, full experience, and a divine stone count of at least
        // the current level's UpgradeNeedDivineStone.
        return isCanShowRedDot
                && IsShopExpFull()
                && GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.DivineStone, true) >= GetShopLvCfg(GameEntity.DataCtrl.Blueprint.GetLv()).UpgradeNeedDivineStone;
    }
    #endregion

    #region 阶级任务
    /// <summary>
    /// 特殊情况，武器店等级打到了50级，但后续武器店阶级升级任务还没接，此时阶级等级应该返回6级而不是1级
    /// </summary>
    public static int GetRankLvByShopLv(int lv)
    {
        // Walks rank configs from the last enumerated to the first and returns one above the first
        // rank whose LvLimit is below the level, else 1. With limits 10, 20 and 30 for ranks 1 to
        // 3 in that order, level 25 skips rank 3 and returns 3; level 5 returns 1. The result fits
        // only when configs enumerate in ascending LvLimit.
        var ranks = m_ShopRankCfgs.Values.ToArray();
        for (int i = ranks.Length - 1; i >= 0; i--)
        {
            var cur = ranks[i];
            if (cur.LvLimit < lv)
                return cur.Rank + 1;
        }
        return 1;
    }

    /// <summary>
    /// 获得武器店等级任务配置
    /// </summary>
    public static Data_Shop_Rank_Task GetShopRankTaskCfg(int taskId)
    {
        if (!m_ShopRankTaskCfgs.TryGetValue(taskId, out Data_Shop_Rank_Task cfg))
        {
            Debug.LogError($"没有ID为{taskId}的武器店阶级任务配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获得所有武器店阶级任务的Id
    /// </summary>
    public static IReadOnlyList<int> GetShopRankTaskIds(int rank)
    {
        // A rank with no tasks logs and yields an empty array, so IsShopRankTaskAllCompleted
        // reports such a rank as complete.
        if (!m_ShopRankTaskLists.TryGetValue(rank, out var taskIds))
        {
            Debug.LogError($"Rank{rank}没有阶级任务");
            return new int[0];
        }

        return taskIds;
    }

    /// <summary>
    /// 获得当前武器店阶级对应的所有武器店阶级任务Id
    /// </summary>
    public static IReadOnlyList<int> GetCurShopRankTaskIds()
    {
        int currRank = GameEntity.DataCtrl.Blueprint.GetRank();
        return GetShopRankTaskIds(currRank);
    }

    public static bool IsShopRankTaskAllCompleted(int rank)
    {
        var rankTaskIds = GetShopRankTaskIds(rank);

        foreach (var taskId in rankTaskIds)
        {
            if (!GameEntity.DataCtrl.Blueprint.IsTaskCompleted(taskId))
                return false;
        }

        return true;
    }

    public static bool ContainsTask(int taskID)
    {
        return m_ShopRankTaskCfgs.ContainsKey(taskID);
    }

    public static TaskCommonInfo GetTaskCommonInfo(int taskID)
    {
        var cfg = GetShopRankTaskCfg(taskID);
        // An unknown task gives a TaskCommonInfo with ID -1, an empty type and null params.
        if (cfg == null) return new TaskCommonInfo(-1, "", null);
        return new TaskCommonInfo(taskID, cfg.TaskType, cfg.TaskParams);
    }

    public static bool IsTaskAchievable(int taskID)
    {
        // Cheap checks come first: max rank, an invalid task ID, an ID not in the rank task table,
        // or a task already completed each give false before progress is computed.
        if (IsShopRankMax())
            return false;
        if (!GameEntity.MainTaskCtrl.IsValidTaskID(taskID))
            return false;
        if (!ContainsTask(taskID))
            return false;
        if (GameEntity.DataCtrl.Blueprint.IsTaskCompleted(taskID))
            return false;
        return TaskCfgExtend.GetProgress(GetShopRankTaskCfg(taskID), TASK_SYSTEM).isComplete;
    }

    public static bool IsAnyTaskAchievable()
    {
        if (IsShopRankMax())
            return false;
        // Only the task IDs reported by ShopRankTask are checked; null gives false.
        var taskIds = GameEntity.ShopRankTask.GetCurrentTaskIds();
        if (taskIds == null) return false;
        foreach (var taskId in taskIds)
        {
            if (IsTaskAchievable(taskId))
                return true;
        }
        return false;
    }
    #endregion

    #region 熟练度
    /// <summary>
    /// 获得武器店熟练度等级配置
    /// </summary>
    public static Data_Shop_ProficiencyLv GetShopProficiencyLvCfg(int proficiencyLv)
    {
        if (!m_ShopProficiencyLvCfgs.TryGetValue(proficiencyLv, out Data_Shop_ProficiencyLv cfg))
        {
            Debug.LogError($"没有ProficiencyLv为{proficiencyLv}的武器店熟练度等级配置");
        }
        return cfg;
    }

    /// <summary>
    /// 获得武器店熟练度等级升级所需道具
    /// </summary>
    public static BasePropDetail[] GetShopProficiencyLvUpgradeNeedProps(int proficiencyLv)
    {
        var cfg = GetShopProficiencyLvCfg(proficiencyLv);
        if (cfg == null)
            return new BasePropDetail[0];

        return BasePropDetail.Create(cfg.UpgradeNeedPropIds, cfg.UpgradeNeedPropNums);
    }

    /// <summary>
    /// 获得武器店熟练度等级升级所需的分钟时间数值
    /// </summary>
    public static int GetShopProficiencyLvUpgradeNeedMinutes(int proficiencyLv)
    {
        var cfg = GetShopProficiencyLvCfg(proficiencyLv);
        if (cfg == null)
            return int.MaxValue;

        return cfg.UpgradeNeedMinutes;
    }

    /// <summary>
    /// 武器店熟练度等级是否已满级
    /// </summary>
    public static bool IsShopProficiencyLvMax()
    {
        int currProficiencLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        return currProficiencLv >= m_ShopMaxProficiencyLv;
    }

    /// <summary>
    /// 道具是否足够进行武器店熟练度等级升级
    /// </summary>
    public static bool IsPropEnoughUpgradeProficiencyLv(int proficiencyLv)
    {
        // Every required item must be present in full; an empty requirement list passes.
        var needProps = GetShopProficiencyLvUpgradeNeedProps(proficiencyLv);
        foreach (var prop in needProps)
        {
            if (!GameEntity.BackpackCtrl.CheckCountIsEnough(prop.AwardPropID, prop.AwardPropCount))
                return false;
        }

        return true;
    }

    /// <summary>
    /// 武器店熟练度等级是否可升级
    /// </summary>
    public static bool IsShopProficiencyLvCanUpgrade()
    {
        // Needs proficiency below the maximum, no proficiency upgrade running, and enough items
        // for the current level's upgrade.
        int currProficiencLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();

        if (IsShopProficiencyLvMax())
            return false;

        if (GameEntity.DataCtrl.Blueprint.IsProficiencyLvUpgrading())
            return false;

        if (!IsPropEnoughUpgradeProficiencyLv(currProficiencLv))
            return false;

        return true;
    }

    /// <summary>
    /// 获得武器店熟练度等级升级剩余秒数
    /// </summary>
    public static double GetShopProficiencyLvUpgradeLeftSeconds()
    {
        if (!GameEntity.DataCtrl.Blueprint.IsProficiencyLvUpgrading())
            return 0;

        int currProficiencLv = GameEntity.DataCtrl.Blueprint.GetProficiencyLv();
        DateTime upgradeStartTime = GameEntity.DataCtrl.Blueprint.GetProficiencyLvUpgradeStartTime();
        int upgradeNeedMinutes = GetShopProficiencyLvUpgradeNeedMinutes(currProficiencLv);

        // Same formula as the rank timer, using the proficiency start time and the minutes of the
        // current proficiency level.
        double totalSeconds = (upgradeStartTime.AddMinutes(upgradeNeedMinutes) - GameEntity.DateTime.Now).TotalSeconds;
        return Math.Clamp(totalSeconds, 0, double.MaxValue);
    }

    /// <summary>
    /// 熟练度等级上限
    /// </summary>
    public static int GetProficiencyMaxLevel()
    {
        return m_ShopMaxProficiencyLv;
    }
    #endregion
    #endregion
}
