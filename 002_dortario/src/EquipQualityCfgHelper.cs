/*
 * Maps each equipment quality to its display row and exposes the star count, colors, background
 * paths and localized name. Each getter goes through GetQualityCfg, which logs a missing quality.
 * The getter then substitutes a fallback: 0 stars, white for colors, or an empty string.
 */
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

public static class EquipQualityCfgHelper
{
    private static Dictionary<EquipQuality, Data_EquipQuality> m_QualityCfgs = new();

    public static void Init(Data_EquipQuality[] qualityCfgs)
    {
        foreach (var cfg in qualityCfgs)
        {
            // Add throws on a repeated quality.
            m_QualityCfgs.Add(cfg.Quality, cfg);
        }
    }

    public static Data_EquipQuality GetQualityCfg(EquipQuality quality)
    {
        // On a miss, the out value leaves cfg null after the log.
        if(!m_QualityCfgs.TryGetValue(quality, out var cfg))
        {
            Debug.LogError($"没有EquipQuality为{quality}的装备品质数据");
        }

        return cfg;
    }

    /// <summary>
    /// 获取装备品质对应的星级
    /// </summary>
    public static int GetQualityStarNum(EquipQuality quality)
    {
        var cfg = GetQualityCfg(quality);
        return cfg == null ? 0 : cfg.StarNum;
    }

    /// <summary>
    /// 获取装备品质对应的文字颜色
    /// </summary>
    public static Color GetQualityColor(EquipQuality quality)
    {
        var cfg = GetQualityCfg(quality);
        // White is the fallback for both the text and the outline color, so a missing quality
        // still renders.
        return cfg == null ? Color.white : cfg.NameColor;
    }

    /// <summary>
    /// 获取装备品质对应的描边
    /// </summary>
    public static Color GetQualityOutlineColor(EquipQuality quality)
    {
        var cfg = GetQualityCfg(quality);
        return cfg == null ? Color.white : cfg.OutlineColor;
    }

    public static string GetQualityBgPath(EquipQuality quality)
    {
        var cfg = GetQualityCfg(quality);
        return cfg == null ? string.Empty : cfg.BgPath;
    }

    /// <summary>
    /// 获取装备品质对应的底框 (非通用的)
    /// </summary>
    public static string GetQualityTacBgPath(EquipQuality quality)
    {
        var cfg = GetQualityCfg(quality);
        // Reads TacBgPath, a separate column from the BgPath used by GetQualityBgPath.
        return cfg == null ? string.Empty : cfg.TacBgPath;
    }

    /// <summary>
    /// 获取装备品质对应的名字
    /// </summary>
    public static string GetQualityName(EquipQuality quality)
    {
        var cfg = GetQualityCfg(quality);
        // The Name value is resolved through LanguageCtrl.GetById with ChineseSimplified passed.
        return cfg == null ? string.Empty : GameEntity.LanguageCtrl.GetById(cfg.Name, Dortario.Framework.Language.ChineseSimplified);
    }
}
