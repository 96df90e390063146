/*
 * Reads one player rank row of six columns: rank number, name, level limit, minutes, diamond cost
 * and an int array of terrain ids.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Player_Rank
{
    public int Rank;
    public string Name;
    public int LvLimit;
    public int UpgradeNeedMinutes;
    public int CostDiamondNum;
    public int[] NeedUnlockTerrain;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Rank(string[] dataStrs)
    {
        this.Rank = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[1]);
        this.LvLimit = ConfigConvertExtend.ParseInt(dataStrs[2]);
        this.UpgradeNeedMinutes = ConfigConvertExtend.ParseInt(dataStrs[3]);
        this.CostDiamondNum = ConfigConvertExtend.ParseInt(dataStrs[4]);
        // Column 5 is the only array field, and its length comes from the config cell alone.
        this.NeedUnlockTerrain = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
    }
}
