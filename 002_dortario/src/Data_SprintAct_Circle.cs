/*
 * Describes one cycle of a sprint activity from five columns read in order. It holds the activity
 * and cycle IDs, a reward pool given as IDs with matching double amounts, and a list of task IDs.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SprintAct_Circle
{
    /// <summary>
    /// 限时活动序号
    /// </summary>
	public int SprintActId;	

    /// <summary>
    /// 当前循环ID
    /// </summary>
	public int CircleId;

    /// <summary>
    /// 奖池
    /// </summary>
	public int[] RewardIds;	

    /// <summary>
    /// 数量
    /// </summary>
	public double[] RewardNums;	

	/// <summary>
	/// Task IDs, read from column 4.
	/// </summary>
	public int[] Tasks;	

	public Data_SprintAct_Circle(string[] dataStrs)
    {
        SprintActId = ConfigConvertExtend.ParseInt(dataStrs[0]);

        CircleId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[2]);

        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);

        Tasks = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
    }

}
