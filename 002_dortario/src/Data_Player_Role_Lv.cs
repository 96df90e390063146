/*
 * Maps one role star level row to Id, Star, a piece count and two attribute arrays taken from
 * columns 3 and 4.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Player_Role_Lv
{
    public int Id;
    public int Star;
    public int UpgradeNeedPiece;
    public BattleAttributeEnum[] BattleAttributes;
    public double[] BattleAttributeNums;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Role_Lv(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Star = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.UpgradeNeedPiece = ConfigConvertExtend.ParseInt(dataStrs[2]);
        // This is the same enum-array and double-array pair as in the relation rows, and their
        // lengths are not compared here.
        this.BattleAttributes = ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[3]);
        this.BattleAttributeNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
    }
}
