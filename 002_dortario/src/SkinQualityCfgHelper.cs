/*
 * Maps each skin quality to its config row and serves background paths, colors and corner icons
 * from it. A missing quality logs an error in every getter; the config and paths then come back
 * null and the color falls back to white.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public static class SkinQualityCfgHelper
{
    private static Dictionary<SkinQuality, Data_Skin_Quality> skinQualityDict = new Dictionary<SkinQuality, Data_Skin_Quality>();
    
    /// <summary>
    /// Replaces the whole dictionary on each call; ToDictionary throws on a repeated Quality.
    /// </summary>
    public static void Init(Data_Skin_Quality[] skinQualityArray)
    {
        // 转换为字典
        skinQualityDict = skinQualityArray.ToDictionary(e => e.Quality, e => e);
    }

    public static Data_Skin_Quality GetSkinQualityConfig(SkinQuality quality)
    {
        if (!skinQualityDict.TryGetValue(quality, out var cfg))
        {
            Debug.LogError($"不存在SkinQuality为{quality}的皮肤品质数据");
        }

        // Null when the quality is missing.
        return cfg;
    }

    public static string GetAvatarBgPath(SkinQuality quality)
    {
        if (!skinQualityDict.TryGetValue(quality, out var cfg))
        {
            Debug.LogError($"不存在SkinQuality为{quality}的皮肤品质数据");
        }

        return cfg?.HeadBgPath;
    }
    
    public static Color GetAvatarBgColor(SkinQuality quality)
    {
        if (!skinQualityDict.TryGetValue(quality, out var cfg))
        {
            Debug.LogError($"不存在SkinQuality为{quality}的皮肤品质数据");
            return Color.white;
        }

        return cfg.HeadBgColor;
    }
    
    public static string GetCornerIcon(SkinQuality quality)
    {
        if (!skinQualityDict.TryGetValue(quality, out var cfg))
        {
            Debug.LogError($"不存在SkinQuality为{quality}的皮肤品质数据");
        }

        return cfg?.IconPath;
    }
}
