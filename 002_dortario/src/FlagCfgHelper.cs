/*
 * Loads the flag configuration tables into static lookup dictionaries and answers questions about
 * flags, their levels and their ranks. Init must run before any getter, because every lookup reads
 * the caches it fills, and it also records the highest level and rank it sees. Single-key getters
 * log an error and return null when a key is missing. Derived getters turn that null into a
 * neutral value such as an empty string, zero or int.MaxValue. The upgrade and red-dot checks
 * combine these tables with the player's current flag level, rank and currency counts.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 旗帜相关配置帮助类
/// </summary>
public static class FlagCfgHelper
{
    /// <summary>
    /// 初始化配置
    /// </summary>
    public static void Init(Data_Flag[] flagCfgs, Data_Flag_Lv[] lvCfgs, Data_Flag_LvAttr[] lvAttrCfgs,
        Data_Flag_Rank[] rankCfgs, Data_Flag_RankAttr[] rankAttrCfgs)
    {
        // Dictionary.Add throws on a repeated key, and the caches are never cleared, so every Id
        // in the table must be unique and Init can only succeed once.
        foreach (Data_Flag cfg in flagCfgs)
        {
            m_FlagCfgs.Add(cfg.Id, cfg);
        }

        foreach (Data_Flag_Lv cfg in lvCfgs)
        {
            int lv = cfg.Lv;
            m_FlagLvCfgs.Add(lv, cfg);
            // The maximum starts at 0. Levels 1 to 50 give 50, while a table holding only zero or
            // negative levels leaves it at 0.
            if (lv > m_FlagMaxLv)
            {
                m_FlagMaxLv = lv;
            }
        }

        foreach (Data_Flag_LvAttr cfg in lvAttrCfgs)
        {
            // Level attributes are grouped by flag Id, then keyed by level inside that flag's
            // dictionary, so the same Id and Lv pair appearing twice throws.
            m_FlagLvAttrCfgs.GetOrAdd(cfg.Id).Add(cfg.Lv, cfg);
        }

        foreach (Data_Flag_Rank cfg in rankCfgs)
        {
            int rank = cfg.Rank;
            m_RankCfgs.Add(rank, cfg);
            // Tracked the same way as the level maximum, so an empty rank table leaves the top
            // rank at 0.
            if (rank > m_FlagMaxRank)
            {
                m_FlagMaxRank = rank;
            }
        }

        foreach (Data_Flag_RankAttr cfg in rankAttrCfgs)
        {
            m_FlagRankAttrCfgs.GetOrAdd(cfg.Id).Add(cfg.Rank, cfg);
        }
    }

    /// <summary>
    /// 获取旗帜配置
    /// </summary>
    public static Data_Flag GetFlagCfg(int flagId)
    {
        // When the key is missing, cfg is left null and only an error is logged, so every caller
        // has to check for null.
        if (!m_FlagCfgs.TryGetValue(flagId, out Data_Flag cfg))
        {
            Debug.LogError($"不存在FlagId为{flagId}的旗帜数据");
        }

        return cfg;
    }

    /// <summary>
    /// 是否存在该旗帜
    /// </summary>
    public static bool Contains(int flagId)
    {
        return m_FlagCfgs.ContainsKey(flagId);
    }

    /// <summary>
    /// 获取旗帜名称
    /// </summary>
    public static string GetFlagName(int flagId)
    {
        Data_Flag cfg = GetFlagCfg(flagId);
        if (cfg == null)
        {
            // A missing flag yields an empty name instead of sending a null config into the
            // language lookup.
            return string.Empty;
        }

        return GameEntity.LanguageCtrl.GetById(cfg.Name);
    }

    /// <summary>
    /// 获取旗帜描述文字
    /// </summary>
    public static string GetFlagDesc(int flagId)
    {
        Data_Flag cfg = GetFlagCfg(flagId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return GameEntity.LanguageCtrl.GetById(cfg.Desc);
    }

    /// <summary>
    /// 获取旗帜图标地址
    /// </summary>
    public static string GetFlagIconPath(int flagId)
    {
        Data_Flag cfg = GetFlagCfg(flagId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return cfg.IconPath;
    }

    /// <summary>
    /// 获取长方形旗帜图标地址
    /// </summary>
    public static string GetFlagRectIconPath(int flagId)
    {
        Data_Flag cfg = GetFlagCfg(flagId);
        if (cfg == null)
        {
            return string.Empty;
        }

        return cfg.RectIconPath;
    }

    /// <summary>
    /// 获取旗帜解锁所需宝石数目
    /// </summary>
    public static int GetUnlockNeedGem(int flagId)
    {
        Data_Flag cfg = GetFlagCfg(flagId);
        if (cfg == null)
        {
            // Returning int.MaxValue for an unknown flag makes it look unaffordable rather than
            // free.
            return int.MaxValue;
        }

        return cfg.UnlockNeedGem;
    }

    /// <summary>
    /// 获取免费旗帜
    /// </summary>
    public static int[] GetFreeFlags()
    {
        // A cost of zero or below counts as free, and the result follows the dictionary's
        // enumeration order.
        return m_FlagCfgs.Where(kvp => kvp.Value.UnlockNeedGem <= 0).Select(kvp => kvp.Key).ToArray();
    }

    /// <summary>
    /// 获取所有旗帜
    /// </summary>
    public static int[] GetAllFlags()
    {
        return m_FlagCfgs.Keys.ToArray();
    }

    /// <summary>
    /// 获取旗帜等级配置
    /// </summary>
    public static Data_Flag_Lv GetFlagLvCfg(int lv)
    {
        if (!m_FlagLvCfgs.TryGetValue(lv, out Data_Flag_Lv cfg))
        {
            Debug.LogError($"不存在等级为{lv}的旗帜等级数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取旗帜升级所需思绪数目
    /// </summary>
    public static int GetFlagUpgradeNeedThread(int lv)
    {
        Data_Flag_Lv cfg = GetFlagLvCfg(lv);
        if (cfg == null)
        {
            return int.MaxValue;
        }

        return cfg.UpgradeNeedThread;
    }

    /// <summary>
    /// 获取旗帜最高级
    /// </summary>
    public static int GetFlagMaxLv()
    {
        return m_FlagMaxLv;
    }

    /// <summary>
    /// 旗帜是否已经最高级
    /// </summary>
    public static bool IsFlagLvMax()
    {
        // Compares against the highest level in the whole level table, not against the current
        // rank's level cap.
        return GameEntity.DataCtrl.Flag.GetLv() >= m_FlagMaxLv;
    }

    /// <summary>
    /// 是否可以强化旗帜
    /// </summary>
    public static bool IsFlagCanUpgradeLv()
    {
        // The rank cap is checked first, so a flag sitting at its rank's level limit cannot level
        // up until it ranks up.
        if (IsFlagLvMaxWithLimit())
        {
            return false;
        }

        int lv = GameEntity.DataCtrl.Flag.GetLv();
        // A missing level row gives int.MaxValue, which fails the check. For example, level 7
        // needing 300 with 250 Thread in the backpack returns false.
        double needThread = GetFlagUpgradeNeedThread(lv);
        return GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.Thread) >= needThread;
    }

    /// <summary>
    /// 获取旗帜等级属性配置
    /// </summary>
    public static Data_Flag_LvAttr GetFlagLvAttrCfg(int flagId, int lv)
    {
        // Returns null at once when the flag has no level attribute rows at all, and logs a
        // different error from the missing-level case below.
        if (!m_FlagLvAttrCfgs.TryGetValue(flagId, out Dictionary<int, Data_Flag_LvAttr> cfgs))
        {
            Debug.LogError($"不存在FlagId为{flagId}的旗帜等级属性数据");
            return null;
        }

        if (!cfgs.TryGetValue(lv, out Data_Flag_LvAttr cfg))
        {
            Debug.LogError($"不存在FlagId为{flagId}，等级为{lv}的旗帜等级属性数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取旗帜阶级配置
    /// </summary>
    public static Data_Flag_Rank GetFlagRankCfg(int rank)
    {
        if (!m_RankCfgs.TryGetValue(rank, out Data_Flag_Rank cfg))
        {
            Debug.LogError($"不存在Rank为{rank}的旗帜阶级数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取旗帜当前阶级最高到几级
    /// </summary>
    public static int GetFlagRankMaxLvLimit(int rank)
    {
        Data_Flag_Rank cfg = GetFlagRankCfg(rank);
        if (cfg == null)
        {
            // A missing rank gives a limit of 0, which makes IsFlagLvMaxWithLimit report the flag
            // as capped at any non-negative level.
            return 0;
        }

        return cfg.MaxLvLimit;
    }

    /// <summary>
    /// 获取旗帜品质
    /// </summary>
    public static EquipQuality GetFlagQuality(int rank)
    {
        Data_Flag_Rank cfg = GetFlagRankCfg(rank);
        if (cfg == null)
        {
            return EquipQuality.None;
        }

        return cfg.Quality;
    }

    /// <summary>
    /// 旗帜达到等级阶段上限
    /// </summary>
    public static bool IsFlagLvMaxWithLimit()
    {
        int lv = GameEntity.DataCtrl.Flag.GetLv();
        int rank = GameEntity.DataCtrl.Flag.GetRank();
        int maxLv = GetFlagRankMaxLvLimit(rank);
        // Example: level 20 at rank 2, whose MaxLvLimit is 20, returns true, and level 19 returns
        // false.
        return lv >= maxLv;
    }

    /// <summary>
    /// 获取旗帜阶级升级所需金丝数目
    /// </summary>
    public static int GetFlagRankUpgradeNeedGoldThread(int rank)
    {
        Data_Flag_Rank cfg = GetFlagRankCfg(rank);
        if (cfg == null)
        {
            return int.MaxValue;
        }

        return cfg.UpgradeNeedGoldThread;
    }

    /// <summary>
    /// 是否可以升阶
    /// </summary>
    public static bool IsFlagCanUpgradeRank()
    {
        // A flag already at the top rank stops here, before the level checks and the GoldThread
        // cost lookup run.
        if (IsFlagRankMax())
        {
            return false;
        }

        if (!IsFlagCanUpgradeRankRegardlessCost())
        {
            return false;
        }

        int rank = GameEntity.DataCtrl.Flag.GetRank();
        double needThread = GetFlagRankUpgradeNeedGoldThread(rank);
        return GameEntity.BackpackCtrl.GetCurrencyCount(CurrencyEnum.GoldThread) >= needThread;
    }

    /// <summary>
    /// 是否可以升阶，无视花费
    /// </summary>
    public static bool IsFlagCanUpgradeRankRegardlessCost()
    {
        // True only when the level has reached the current rank's cap but not the table's overall
        // maximum level. With a cap of 20 and a maximum of 50, level 20 passes and level 50 does
        // not.
        return IsFlagLvMaxWithLimit() && !IsFlagLvMax();
    }

    /// <summary>
    /// 获取旗帜最高阶
    /// </summary>
    public static int GetFlagMaxRank()
    {
        return m_FlagMaxRank;
    }

    /// <summary>
    /// 旗帜是否已经最高阶
    /// </summary>
    public static bool IsFlagRankMax()
    {
        return GameEntity.DataCtrl.Flag.GetRank() >= m_FlagMaxRank;
    }

    /// <summary>
    /// 获取旗帜阶级属性配置
    /// </summary>
    public static Data_Flag_RankAttr GetFlagRankAttrCfg(int flagId, int rank)
    {
        if (!m_FlagRankAttrCfgs.TryGetValue(flagId, out Dictionary<int, Data_Flag_RankAttr> cfgs))
        {
            Debug.LogError($"不存在FlagId为{flagId}的旗帜阶级属性数据");
            return null;
        }

        if (!cfgs.TryGetValue(rank, out Data_Flag_RankAttr cfg))
        {
            Debug.LogError($"不存在FlagId为{flagId}，阶级为{rank}的旗帜阶级属性数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取旗帜阶级额外抗性
    /// </summary>
    public static double GetFlagRankComAnti(int flagId, int rank)
    {
        Data_Flag_RankAttr cfg = GetFlagRankAttrCfg(flagId, rank);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.ComAnti;
    }

    /// <summary>
    /// 获取旗帜阶级战斗属性，用于显示，如果不存在那么返回空集合
    /// </summary>
    public static BattleAttributeEnum[] GetFlagRankBattleAttrs(int flagId, int rank)
    {
        Data_Flag_RankAttr cfg = GetFlagRankAttrCfg(flagId, rank);
        if (cfg == null)
        {
            // A new empty array spares display code from handling null.
            return new BattleAttributeEnum[0];
        }

        return cfg.BattleAttributes;
    }

    /// <summary>
    /// 获取旗帜战斗值
    /// </summary>
    public static BattleInfo GetFlagBattleInfo(int flagId, int lv, int rank)
    {
        // Flag Id 0 returns an empty BattleInfo without touching the tables, so no error is logged
        // for it.
        if (flagId == 0)
        {
            return new BattleInfo { };
        }

        Data_Flag_LvAttr lvCfg = GetFlagLvAttrCfg(flagId, lv);
        Data_Flag_RankAttr rankCfg = GetFlagRankAttrCfg(flagId, rank);
        // Both the level row and the rank row are required, and if either is missing the result is
        // empty rather than partial.
        if (lvCfg == null || rankCfg == null)
        {
            return new BattleInfo { };
        }

        // HP and ATK come from the level row, the resistance and attribute arrays come from the
        // rank row, and the third argument is fixed at 0.
        return new BattleInfo(lvCfg.HP, lvCfg.ATK, 0, rankCfg.ComAnti, rankCfg.BattleAttributes,
            rankCfg.BattleAttributeNums);
    }

    /// <summary>
    /// 获取已经穿戴的旗帜战斗值
    /// </summary>
    public static BattleInfo GetDressedFlagBattleInfo()
    {
        // When no flag is worn, the flag adds nothing to battle values.
        if (!GameEntity.DataCtrl.Flag.IsDressedFlag())
        {
            return new BattleInfo { };
        }

        int flagId = GameEntity.DataCtrl.Flag.GetUsingFlag();
        int lv = GameEntity.DataCtrl.Flag.GetLv();
        int rank = GameEntity.DataCtrl.Flag.GetRank();
        return GetFlagBattleInfo(flagId, lv, rank);
    }

    /// <summary>
    /// 是否有主界面红点
    /// </summary>
    public static bool IsFlagUIHasRedDot()
    {
        // The red dot shows when no flag is worn while at least one is unlocked, or when a level
        // or rank upgrade is affordable right now. The checks run in that order and stop at the
        // first hit.
        if (!GameEntity.DataCtrl.Flag.IsDressedFlag() && GameEntity.DataCtrl.Flag.IsAnyFlagUnlock())
        {
            return true;
        }

        if (IsFlagCanUpgradeLv())
        {
            return true;
        }

        if (IsFlagCanUpgradeRank())
        {
            return true;
        }

        return false;
    }

    #region 静态缓存

    //静态缓存
    static Dictionary<int, Data_Flag> m_FlagCfgs = new Dictionary<int, Data_Flag>();
    static Dictionary<int, Data_Flag_Lv> m_FlagLvCfgs = new Dictionary<int, Data_Flag_Lv>();
    /// <summary>
    /// The outer key is the flag Id and the inner key is the level. The rank attribute cache below
    /// uses the rank as its inner key.
    /// </summary>
    static Dictionary<int, Dictionary<int, Data_Flag_LvAttr>> m_FlagLvAttrCfgs =
        new Dictionary<int, Dictionary<int, Data_Flag_LvAttr>>();
    static Dictionary<int, Data_Flag_Rank> m_RankCfgs = new Dictionary<int, Data_Flag_Rank>();
    static Dictionary<int, Dictionary<int, Data_Flag_RankAttr>> m_FlagRankAttrCfgs =
        new Dictionary<int, Dictionary<int, Data_Flag_RankAttr>>();

    /// <summary>
    /// Both maxima start at 0, and only Init raises them.
    /// </summary>
    static int m_FlagMaxLv = 0;
    static int m_FlagMaxRank = 0;

    #endregion
}
