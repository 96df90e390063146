/*
 * Lists what a piece of equipment of a given quality and level yields when it is auto-decomposed,
 * as parallel arrays of resource ids and amounts.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 装备自动分解获得表
/// </summary>
public class Data_BaseEquip_DropGet
{
    public EquipQuality Quality;
    /// <summary>
    /// 等级
    /// </summary>
    public int Lv;
    /// <summary>
    /// 资源id
    /// </summary>
    public int[] DropGetPropIds;
    /// <summary>
    /// 资源数量
    /// </summary>
    public double[] DropGetPropNums;

    public Data_BaseEquip_DropGet(string[] dataStrs)
    {
        Quality = dataStrs[0].ParseEnum<EquipQuality>();
        Lv = dataStrs[1].ParseInt();
        DropGetPropIds = dataStrs[2].ParseIntArray();
        // Amounts are parsed as doubles, while the ids in column 2 are integers.
        DropGetPropNums = dataStrs[3].ParseDoubleArray();
    }
}
