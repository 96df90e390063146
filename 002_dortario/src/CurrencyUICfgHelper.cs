/*
 * Indexes currency UI config rows by their CurrencyUI value, so callers can fetch a row, or its UI
 * class and prefab path, by enum value. Init must run first; before that, every lookup logs an
 * error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 货币UI配置表工具类
/// </summary>
public static class CurrencyUICfgHelper
{
    /// <summary>
    /// 加载完Data_CurrencyUI.txt后，会执行该函数
    /// </summary>
    public static void Init(Data_CurrencyUI[] topCurrencyUICfgs)
    {
        foreach (var c in topCurrencyUICfgs)
        {
            // Dictionary.Add throws on a repeated CurrencyUI value, and also if Init runs a second
            // time with the same rows.
            m_CurrencyUICfgs.Add(c.CurrencyUI, c);
        }
    }

    /// <summary>
    /// 获取货币UI的配置
    /// </summary>
    public static Data_CurrencyUI GetCurrencyUICfg(CurrencyUIEnum currencyUI)
    {
        if (!m_CurrencyUICfgs.TryGetValue(currencyUI, out var cfg))
        {
            Debug.LogError($"不存在currencyUI为{currencyUI}的货币UI配置");
        }

        return cfg;
    }

    /// <summary>
    /// 获取货币UI的对应的类和prefab资源路径
    /// </summary>
    public static (Type type, string prefabPath) GetCurrencyUITypeAndPrefabPath(CurrencyUIEnum currencyUI)
    {
        var cfg = GetCurrencyUICfg(currencyUI);
        if (cfg == null)
            return (null, String.Empty);

        // Type.GetType yields null when ClassName cannot be resolved.
        return (Type.GetType(cfg.ClassName), cfg.PrefabPath);
    }

    #region Data

    /// <summary>
    /// 货币UI的配置表，以CurrencyUI为单位查询
    /// </summary>
    private static Dictionary<CurrencyUIEnum, Data_CurrencyUI> m_CurrencyUICfgs = new Dictionary<CurrencyUIEnum, Data_CurrencyUI>();

    #endregion
}
