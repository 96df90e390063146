/*
 * Holds one pass level row of eight columns: a row ID and level number, the requirement to reach
 * the level, and normal and VIP rewards. Each reward is an ID with a Double amount. A display flag
 * ends the row.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_HallowmasPassLevel
{
	public Int32 ID;
	public Int32 PassLevel;
	public Int32 LevelNeed;
	public Int32 NormalReward;
	public Double NormalRewardNums;
	public Int32 VIPReward;
	public Double VIPRewardNums;
	public Boolean IsShowNext;

	public Data_HallowmasPassLevel(string[] dataStrs)
	{
		ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
		PassLevel = ConfigConvertExtend.ParseInt(dataStrs[1]);
		LevelNeed = ConfigConvertExtend.ParseInt(dataStrs[2]);
		NormalReward = ConfigConvertExtend.ParseInt(dataStrs[3]);
		// Amounts are Double while reward IDs are Int32, so a fractional amount in the cell parses
		// without error.
		NormalRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[4]);
		VIPReward = ConfigConvertExtend.ParseInt(dataStrs[5]);
		VIPRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[6]);
		IsShowNext = ConfigConvertExtend.ParseBool(dataStrs[7]);
	}

}
