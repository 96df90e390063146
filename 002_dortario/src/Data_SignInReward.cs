/*
 * Reads a sign-in reward row: id, an int array of reward ids, a double array of counts and an int
 * WeekId from columns 0 to 3.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_SignInReward
{
    public int Id;
    public int[] RewardsId;
    public double[] RewardsCount;
    public int WeekId;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_SignInReward(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        this.RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);
        this.WeekId = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
