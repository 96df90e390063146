/*
 * A second table with the same columns as Data_BaseEquip_Lv; the base constructor does all the
 * parsing.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 基础装备等级属性_2
/// </summary>
public class Data_BaseEquip_Lv_2: Data_BaseEquip_Lv
{
    public Data_BaseEquip_Lv_2(string[] dataStrs):base(dataStrs)
    {
        
    }
}
