/*
 * Builds one pet combat attribute record from a four-column string row, turning column 1 into an
 * EquipQuality and columns 2 and 3 into an enum array and a double array.
 */
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

public class Data_Pet_CombatAttr
{
    public int Id;
    public EquipQuality Quality;
    public BattleAttributeEnum[] BattleAttributes;
    public double[] BattleAttributeNums;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_CombatAttr(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Quality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[1]);
        // Parsed apart from BattleAttributeNums; their lengths are not compared here.
        this.BattleAttributes = ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[2]);
        this.BattleAttributeNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
    }
}
