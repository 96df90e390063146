/*
 * Formats the base detail's seconds in one unit: seconds below 60, minutes below 3600, hours from
 * there on, each value divided down by 60 or 3600.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 限时货币（长期）物品详情
/// </summary>
public class CurrencyTime_TimeTextPropDetail : CurrencyTimePropDetail
{
    /// <summary>
    /// 获取时间文本
    /// 当前时间格式化
    /// </summary>
    /// <returns></returns>
    public string GetTimeText()
    {
        // 判断当前时间是按minute，second，hour输入
        if (seconds < 60)
        {
            return $"{seconds}s";
        }
        else if (seconds < 60 * 60)
        {
            return $"{seconds / 60}min";
        }
        else
        {
            return $"{seconds / (60 * 60)}h";
        }
    }
}
