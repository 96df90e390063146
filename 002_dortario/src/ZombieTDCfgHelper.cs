/*
 * Loads the zombie tower-defense constants and level configs, and serves level lookups by id.
 * Const takes the first element of the const array. Level ids must be unique because Add throws on
 * a repeat. An unknown id logs an error and returns null.
 */
using Dortario.Framework;
using UnityEngine;
using System.Collections.Generic;

public static class ZombieTDCfgHelper
{
    public static Data_ZombieTD_Const Const { get; private set; }
    
    public static void Init(Data_ZombieTDLevel[] levelCfgs, Data_ZombieTD_Const[] constCfgs)
    {
        Const = constCfgs[0];

        foreach (var item in levelCfgs)
        {
            m_zombieTDLevelCfgDic.Add(item.LevelId, item);
        }
    }

    public static Data_ZombieTDLevel GetLevelCfg(int levelId)
    {
        if (m_zombieTDLevelCfgDic.ContainsKey(levelId))
            return m_zombieTDLevelCfgDic[levelId];

        Debug.LogError($"不存在关卡ID为 {levelId} 的僵尸塔防配置！");
        return null;
    }

    public static int GetLevelCfgCount()
    {
        return m_zombieTDLevelCfgDic.Count;
    }

    private static Dictionary<int, Data_ZombieTDLevel> m_zombieTDLevelCfgDic = new Dictionary<int, Data_ZombieTDLevel>();
}
