/*
 * Caches statue config rows by ID after Init and serves lookups, logging an error and returning
 * null for an unknown id. When IDs repeat, the first row is kept.
 */
using System.Collections.Generic;
using Dortario;
using UnityEngine;

public static class StatueCfgHelper
{
    private static Dictionary<int, Data_Statue> m_statueCfgDic = new Dictionary<int, Data_Statue>();
    public static void Init(Data_Statue[] statueCfgs)
    {
        foreach (var data in statueCfgs)
        {
            if (!m_statueCfgDic.ContainsKey(data.ID))
            {
                m_statueCfgDic.Add(data.ID, data);
            }
        }
    }

    public static Data_Statue GetStatueCfgById(int statueId)
    {
        if (m_statueCfgDic.TryGetValue(statueId, out Data_Statue data))
        {
            return data;
        }
        
        Debug.LogError($"没有id:{statueId}的雕像配置！");
        return null;
    }
}
