/*
 * Maps a points reward row to an id, a points threshold, one reward id and a double reward amount
 * from columns 0 to 3.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_ReturnRewardPoints
{
    public int Id;
    public int NeedPoints;
    public int RewardId;
    public double RewardNum;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_ReturnRewardPoints(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.NeedPoints = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.RewardId = ConfigConvertExtend.ParseInt(dataStrs[2]);
        this.RewardNum = ConfigConvertExtend.ParseDouble(dataStrs[3]);
    }
}
