/*
 * Keeps A/B test config rows keyed by parameter name and answers two questions for a key: whether
 * this client takes part, and which group it is in. Init must run first, since every lookup reads
 * the dictionary it fills.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ABTestCfgHelper
{
    private static Dictionary<string, Data_ABTest> m_Cfgs = new Dictionary<string, Data_ABTest>();

    public static void Init(Data_ABTest[] cfgs) {
        if (cfgs == null) return;
        foreach (Data_ABTest cfg in cfgs) {
            // Dictionary.Add throws on a repeated ABparams_name. Nothing clears m_Cfgs, so a
            // second Init with the same rows throws as well.
            m_Cfgs.Add(cfg.ABparams_name, cfg);
        }
    }

    /// <summary>
    /// 参与的ABTest
    /// </summary>
    public static bool IsParticipateABTest(string key) {
        // 本地ABTest数值缺失时，默认为true
        if (!m_Cfgs.ContainsKey(key)) return true;
        return m_Cfgs[key].IsAndroidParticipate;
    }

    /// <summary>
    /// 参与的DataTableABTest
    /// </summary>
    public static bool TryGetDataTableABTestParams_name(out string params_name)
    {
        params_name = string.Empty;
        var cfgs = m_Cfgs.Values;
        foreach (var cfg in cfgs)
        {
            // Returns the first qualifying row in the dictionary's enumeration order. If no row
            // qualifies, params_name stays empty and the result is false.
            if (cfg.IsDataTableABTest && cfg.IsAndroidParticipate)
            {
                params_name = cfg.ABparams_name;
                return true;
            }
        }
        return false;
    }

    public static ABTestGroup GetABTestGroup(string key) {
        if (!IsParticipateABTest(key)) return ABTestGroup.None;
        return GameEntity.DataCtrl.ABTest.GetABTestGroupByKey(key);
    }
    
    /// <summary>
    /// 获取数据表ABTest分组
    /// </summary>
    public static ABTestGroup GetDataTableABTestGroup()
    {
        if (TryGetDataTableABTestParams_name(out string params_name))
        {
            return GetABTestGroup(params_name);
        }
        return ABTestGroup.None;
    }
}
