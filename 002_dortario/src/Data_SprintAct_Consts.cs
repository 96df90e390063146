/*
 * Holds sprint-activity constants from one config row. These are four on/off flags for kinds of
 * output, an info-bar title, and four double score increments, one for each action.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SprintAct_Consts
{
    /// <summary>
    /// Row key, read from column 0.
    /// </summary>
    public int Id;	

	/// <summary>
	/// Columns 1 to 4 are four booleans read with ParseBool, in the field order shown.
	/// </summary>
	public bool UpStarOutput;	

	public bool ConsumeDiamondOutput;	

	public bool FreeRewardOutpot;	

	public bool WatchADOutput;	

    /// <summary>
    /// 信息栏内的信息标题
    /// </summary>
	public string InfoTitle;

    /// <summary>
    /// 探索一次增加的积分
    /// </summary>
	public double ExploreAddScore;	

    /// <summary>
    /// 打造装备增加积分数量
    /// </summary>
	public double GearBuildAddScore;	

    /// <summary>
    /// 获得秘籍增加积分数量
    /// </summary>
	public double GetTacticalAddScore;	

    /// <summary>
    /// 宠物升级增加积分数量
    /// </summary>
	public double CostPetboneAddScore;	

	public Data_SprintAct_Consts(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);

        UpStarOutput = ConfigConvertExtend.ParseBool(dataStrs[1]);

        ConsumeDiamondOutput = ConfigConvertExtend.ParseBool(dataStrs[2]);

        FreeRewardOutpot = ConfigConvertExtend.ParseBool(dataStrs[3]);

        WatchADOutput = ConfigConvertExtend.ParseBool(dataStrs[4]);

        InfoTitle = ConfigConvertExtend.ParseString(dataStrs[5]);

        // The score increments are doubles, so fractional amounts per action are kept when parsed.
        ExploreAddScore = ConfigConvertExtend.ParseDouble(dataStrs[6]);

        GearBuildAddScore = ConfigConvertExtend.ParseDouble(dataStrs[7]);

        GetTacticalAddScore = ConfigConvertExtend.ParseDouble(dataStrs[8]);

        CostPetboneAddScore = ConfigConvertExtend.ParseDouble(dataStrs[9]);

    }
}
