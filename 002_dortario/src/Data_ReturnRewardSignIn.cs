/*
 * Reads a sign-in reward row: an id, an int array of reward ids and a double array of counts from
 * columns 0 to 2.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_ReturnRewardSignIn
{
    public int Id;
    public int[] RewardsId;
    public double[] RewardsCount;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_ReturnRewardSignIn(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        this.RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);
    }
}
