/*
 * Loads effect resource configs into a static table keyed by EffectEnum and returns them on
 * request, logging and returning null for an unregistered effect.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EffectCfgHelper
{
    static Dictionary<EffectEnum, Data_EffectRes> m_Dic = new Dictionary<EffectEnum, Data_EffectRes>();

    public static void Init(Data_EffectRes[] effectCfg)
    {
        foreach (var item in effectCfg)
        {
            // Add throws on a duplicate effect ID, and a second Init throws too because the table
            // is never cleared.
            m_Dic.Add(item.ID, item);
        }
    }

    public static Data_EffectRes GetCfgByID(EffectEnum effectID)
    {
        if (m_Dic.ContainsKey(effectID))
        {
            return m_Dic[effectID];
        }

        Debug.LogError("没有找到的配置：" + effectID);
        return null;
    }
}
