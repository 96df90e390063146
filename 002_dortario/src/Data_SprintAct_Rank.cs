/*
 * Maps a rank band of a sprint activity to its reward. Column 1 gives the rank range as an int
 * array, and columns 2 and 3 give the reward IDs and their double amounts.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SprintAct_Rank
{
    /// <summary>
    /// 限时活动序号
    /// </summary>
	public int SprintActId;	

    /// <summary>
    /// 排名区间
    /// </summary>
	public int[] RankRange;	

    /// <summary>
    /// 奖励ID
    /// </summary>
	public int[] RewardIds;	

    /// <summary>
    /// 奖励数量
    /// </summary>
	public double[] RewardNums;

    public Data_SprintAct_Rank(string[] dataStrs)
    {
        SprintActId = ConfigConvertExtend.ParseInt(dataStrs[0]);

        RankRange = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[2]);

        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
    }
}
