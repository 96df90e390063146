/*
 * Builds one relation record from a five-column row: an ID, an int array of role ids, a name, and
 * an enum array with a double array of attribute values.
 */
using Dortario.Framework;
using UnityEngine;

public class Data_Player_Relation
{
    /// <summary>
    /// 羁绊ID
    /// </summary>
    public int ID;
    /// <summary>
    /// 包含角色
    /// </summary>
    public int[] IncludedRoles;
    /// <summary>
    /// 名称
    /// </summary>
    public string Name;
    /// <summary>
    /// 属性类型_固定
    /// </summary>
    public BattleAttributeEnum[] BattleAttributes;
    /// <summary>
    /// 获得属性数值
    /// </summary>
    public double[] BattleAttributeNums;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Relation(string[] dataStrs)
    {
        this.ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.IncludedRoles = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[2]);
        // Columns 3 and 4 are parsed independently, so this constructor never checks that
        // BattleAttributes and BattleAttributeNums have equal length.
        this.BattleAttributes = ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[3]);
        this.BattleAttributeNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
    }
}
