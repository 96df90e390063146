/*
 * Reads a star reward row: two ints, then an int array of reward ids and a double array of
 * amounts.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Player_Role_Reward
{
    public int StarPhaseID;
    public int StarNum;
    public int[] RewardIDs;
    public double[] RewardNums;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Role_Reward(string[] dataStrs)
    {
        this.StarPhaseID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.StarNum = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.RewardIDs = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        // The amounts are doubles even though the ids are ints.
        this.RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
    }
}
