/*
 * Caches technology buff definitions and their per-level upgrade rows, and answers name, text,
 * cost and effect queries for a technology at a given level. Init fills the definition map, a
 * level-indexed map per technology and the highest level seen for each technology. Level lookups
 * clamp the requested level to that maximum before reading the row. Missing entries log an error
 * and fall back to null, 0 or an empty string.
 */
using System.Collections.Generic;
using Dortario.Game;
using UnityEngine;

public static class TechnologyCfgHelper
{
    #region 缓存科技
    private static readonly Dictionary<TechnologyBuffEnum, Data_TechnologyBuff> m_TechnologyCfgs = new Dictionary<TechnologyBuffEnum, Data_TechnologyBuff>();
    private static readonly Dictionary<TechnologyBuffEnum, Dictionary<int, Data_Technology_Upgrade>> m_TechnologyLvlCfgs = new();
    /// <summary>
    /// The highest Lv seen for each technology during Init, used to clamp requested levels.
    /// </summary>
    private static readonly Dictionary<TechnologyBuffEnum, int> m_TechnologyMaxLvl = new();

    public static void Init(Data_TechnologyBuff[] technologyBuffs, Data_Technology_Upgrade[] technologyUpgrades)
    {
        foreach (var technologyBuff in technologyBuffs)
        {
            m_TechnologyCfgs.Add(technologyBuff.Id, technologyBuff);
        }
        foreach (var technologyUpgrade in technologyUpgrades)
        {
            TechnologyBuffEnum id = technologyUpgrade.Id;
            // Files the row under its technology, keyed by its level.
            m_TechnologyLvlCfgs.GetOrAdd(id).Add(technologyUpgrade.Lv, technologyUpgrade);
            int lv = technologyUpgrade.Lv;
            // Keeps a running maximum, so the upgrade rows may appear in any level order.
            if (!m_TechnologyMaxLvl.ContainsKey(id))
            {
                m_TechnologyMaxLvl[id] = lv;
            }
            else if (lv > m_TechnologyMaxLvl[id])
            {
                m_TechnologyMaxLvl[id] = lv;
            }
        }
    }

    private static Data_TechnologyBuff GetTechnologyById(TechnologyBuffEnum id)
    {
        if (m_TechnologyCfgs.TryGetValue(id, out var technologyBuff))
        {
            return technologyBuff;
        }
        Debug.LogError("不存在该科技Buff配置");
        return null;
    }

    private static Data_Technology_Upgrade GetTechnologyUpgradeByIdAndLvl(TechnologyBuffEnum id, int lvl)
    {
        // Asking for level 12 when the maximum is 10 returns the level-10 row. For an unknown ID
        // GetMaxLvl logs and returns 0, so min(0, lvl) is looked up in a map that does not exist
        // and null comes back.
        lvl = Mathf.Min(GetMaxLvl(id), lvl);
        if (m_TechnologyLvlCfgs.TryGetValue(id, out var technologyLvlDic))
        {
            if (technologyLvlDic.TryGetValue(lvl, out var technologyUpgrade))
            {
                return technologyUpgrade;
            }
        }
        Debug.LogError("不存在该科技配置");
        return null;
    }

    /// <summary>
    /// 获取某个科技下一级的升级消耗
    /// </summary>
    public static double GetCost(TechnologyBuffEnum id, int lvl)
    {
        // Returns the Cost from the row at lvl after clamping, so at or above the maximum level
        // the maximum-level row's cost is returned.
        Data_Technology_Upgrade tecUpgradeCfg = GetTechnologyUpgradeByIdAndLvl(id, lvl);
        if (tecUpgradeCfg == null)
        {
            return 0;
        }
        return tecUpgradeCfg.Cost;
    }

    /// <summary>
    /// 获取当前的科技提升的效果
    /// </summary>
    public static float GetCurrentEffectNum(TechnologyBuffEnum id)
    {
        // Reads the player's saved level and resolves its effect through the same clamped lookup.
        var lvl = GameEntity.DataCtrl.Technology.GetLvl(id);
        return GetEffectNum(id, lvl);
    }

    /// <summary>
    /// 获取某个科技等级下提升的效果
    /// </summary>
    public static float GetEffectNum(TechnologyBuffEnum id, int lvl)
    {
        Data_Technology_Upgrade tecUpgradeCfg = GetTechnologyUpgradeByIdAndLvl(id, lvl);
        if (tecUpgradeCfg == null)
        {
            return 0;
        }
        return tecUpgradeCfg.BuffEffectNum;
    }

    public static string GetName(TechnologyBuffEnum buffId)
    {
        Data_TechnologyBuff tecConfig = GetTechnologyById(buffId);
        if (tecConfig == null)
        {
            return string.Empty;
        }
        return tecConfig.name;
    }

    public static string GetDesc(TechnologyBuffEnum buffId)
    {
        Data_TechnologyBuff tecConfig = GetTechnologyById(buffId);
        if (tecConfig == null)
        {
            return string.Empty;
        }
        return tecConfig.desc;
    }

    public static string GetIconPath(TechnologyBuffEnum buffId)
    {
        Data_TechnologyBuff tecConfig = GetTechnologyById(buffId);
        if (tecConfig == null)
        {
            return string.Empty;
        }
        return tecConfig.iconPath;
    }

    /// <summary>
    /// 为了便于显示，构建的一个简短的效果描述
    /// </summary>
    public static string GetShortDesc(TechnologyBuffEnum id)
    {
        Data_TechnologyBuff tecConfig = GetTechnologyById(id);
        if (tecConfig == null)
        {
            return string.Empty;
        }
        return tecConfig.shortDesc;
    }

    /// <summary>
    /// 获得科技的最大等级
    /// </summary>
    public static int GetMaxLvl(TechnologyBuffEnum id)
    {
        if (m_TechnologyMaxLvl.TryGetValue(id, out int lvl))
        {
            return lvl;
        }
        Debug.LogError("不存在该科技配置");
        return 0;
    }
    #endregion
}
