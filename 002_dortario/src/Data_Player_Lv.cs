/*
 * Maps a player level row to its level, an int exp requirement and two double stats, reading
 * columns 0 to 3 in order.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Player_Lv
{
    public int Lv;
    public int UpgradeNeedExp;
    public double HP;
    public double ATK;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Lv(string[] dataStrs)
    {
        this.Lv = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.UpgradeNeedExp = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.HP = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        this.ATK = ConfigConvertExtend.ParseDouble(dataStrs[3]);
    }
}
