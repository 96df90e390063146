/*
 * Loads the unit table, passing each digit-group-count/unit pair to UnitUtils and keeping its own
 * copy so every unit string can be listed later.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// 单位 和 数量级 繁琐的配置工具类
/// </summary>
public static class UnitCfgHelper
{
    private static Dictionary<int,string> m_DigitGroupCount2UnitDic = new Dictionary<int, string>(); // digitGroupCount -> Unit
    

    public static void Init(Data_Unit[] cfg)
    {
        foreach (var data in cfg)
        {
            UnitUtils.SetUnit(data.DigitGroupCount, data.Unit);
            // Dictionary.Add throws if two rows share a DigitGroupCount.
            m_DigitGroupCount2UnitDic.Add(data.DigitGroupCount, data.Unit);
        }
    }

    public static string[] GetAllUnits()
    {
        return m_DigitGroupCount2UnitDic.Values.ToArray();
    }
}
