/*
 * Extension methods that place an EquipQuality in the ascending order of its enum values. The
 * ordered list is built on first use and kept in a static field shared by all calls. Star counts
 * come from EquipQualityCfgHelper.
 */
using System;
using System.Collections.Generic;
using Dortario.PB;

public static class EquipQualityExtend
{
    static List<EquipQuality> _sortedQualitys = new List<EquipQuality>();
    static List<EquipQuality> SortedQualitys
    {
        get
        {
            // An empty list means it is not yet built; it is then filled once with every enum
            // value.
            if(_sortedQualitys.Count == 0)
                InitSortedQualitys();
            return _sortedQualitys;
        }
    }
    
    
    public static int GetStar(this EquipQuality quality)
    {
        return EquipQualityCfgHelper.GetQualityStarNum(quality);
    }
    
    /// <summary>
    /// 检查是否是最高品质
    /// </summary>
    /// <returns>是否是最高品质</returns>
    public static bool IsHighestQuality(this EquipQuality quality)
    {
        // True only for the last entry in sorted order.
        return SortedQualitys.IndexOf(quality) == SortedQualitys.Count - 1;
    }

    
    /// <summary>
    /// 尝试获取下一品质
    /// </summary>
    /// <param name="nextQuality">下一品质结果</param>
    /// <returns>是否成功</returns>
    public static bool TryGetNextQuality(this EquipQuality quality, out EquipQuality nextQuality)
    {
        // Example: with sorted values A, B, C, quality B gives index 2 and returns C; quality C
        // gives index 3, which IsOutOfIndex rejects, so false is returned with nextQuality left as
        // C.
        var nextIndex = SortedQualitys.IndexOf(quality) + 1;
        if (SortedQualitys.IsOutOfIndex(nextIndex))
        {
            nextQuality = quality;
            return false;
        }
        nextQuality = SortedQualitys[nextIndex];
        return true;
    }

    /// <summary>
    /// The values are collected and then sorted by their underlying number, so the order does not
    /// depend on the order of declaration.
    /// </summary>
    private static void InitSortedQualitys()
    {
        // 获取所有枚举值并转换为列表
        foreach (EquipQuality value in Enum.GetValues(typeof(EquipQuality)))
        {
            _sortedQualitys.Add(value);
        }

        // 排序
        _sortedQualitys.Sort();
    }
    
}
