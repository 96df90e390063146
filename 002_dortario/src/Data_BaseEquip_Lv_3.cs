/*
 * A third table with the same column layout as Data_BaseEquip_Lv; the empty constructor leaves all
 * parsing to the base.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 基础装备品质属性_3
/// </summary>
public class Data_BaseEquip_Lv_3: Data_BaseEquip_Lv
{
    public Data_BaseEquip_Lv_3(string[] dataStrs):base(dataStrs)
    {
        
    }
}
