/*
 * Reads one shop rank row of six columns: rank, name, level limit, minutes, and two float
 * additions for offline hours and income percent.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Shop_Rank
{
    public int Rank;
    public string Name;
    public int LvLimit;
    public int UpgradeNeedMinutes;
    public float OfflineHoursAddition;
    public float IncomePercentAddition;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Shop_Rank(string[] dataStrs)
    {
        this.Rank = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[1]);
        this.LvLimit = ConfigConvertExtend.ParseInt(dataStrs[2]);
        this.UpgradeNeedMinutes = ConfigConvertExtend.ParseInt(dataStrs[3]);
        // The two additions are floats, while the rank, limit and minutes above are ints.
        this.OfflineHoursAddition = ConfigConvertExtend.ParseFloat(dataStrs[4]);
        this.IncomePercentAddition = ConfigConvertExtend.ParseFloat(dataStrs[5]);
    }
}
