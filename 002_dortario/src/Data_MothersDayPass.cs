using System;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// Holds one pass level row of seven columns. There is no separate row ID, so column 0 is the level
/// and column 1 the experience to the next level. Normal and VIP rewards with Double amounts
/// follow, then a display flag.
/// </summary>
public class Data_MothersDayPass
{
	public Int32 Level;
	public Int32 ExpToNextLevel;
	public Int32 NormalReward;
	public Double NormalRewardNums;
	public Int32 VIPReward;
	public Double VIPRewardNums;
	public Boolean IsShowNext;

	public Data_MothersDayPass(string[] dataStrs)
	{
		Level = ConfigConvertExtend.ParseInt(dataStrs[0]);
		ExpToNextLevel = ConfigConvertExtend.ParseInt(dataStrs[1]);
		NormalReward = ConfigConvertExtend.ParseInt(dataStrs[2]);
		NormalRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[3]);
		VIPReward = ConfigConvertExtend.ParseInt(dataStrs[4]);
		VIPRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[5]);
		IsShowNext = ConfigConvertExtend.ParseBool(dataStrs[6]);
	}

}
