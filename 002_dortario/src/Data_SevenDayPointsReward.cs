/*
 * Maps a seven-day points reward row to an id, a needed points threshold and two arrays, int
 * reward ids and double amounts, from columns 2 and 3.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_SevenDayPointsReward
{
    public int Id;
    public int NeedPoints;
    public int[] RewardId;
    public double[] RewardNum;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_SevenDayPointsReward(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.NeedPoints = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.RewardId = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        this.RewardNum = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
    }
}
