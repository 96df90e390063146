/*
 * Gives one level of a pass: the experience it needs, plus a normal reward and a LowVIP reward.
 * Each reward is an int with a double amount, and an IsShowNext flag follows.
 */
using Dortario.Framework;

public class Data_SupervisorPassLevel
{
	public int PassId;
	public int PassLevel;
	public int ExpNeed;
	public int NormalReward;
	public double NormalRewardNums;
	public int LowVIPReward;
	public double LowVIPRewardNums;
	public bool IsShowNext;
	

	public Data_SupervisorPassLevel(string[] dataStrs)
	{
		PassId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		PassLevel = ConfigConvertExtend.ParseInt(dataStrs[1]);
		ExpNeed = ConfigConvertExtend.ParseInt(dataStrs[2]);
		NormalReward = ConfigConvertExtend.ParseInt(dataStrs[3]);
		NormalRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[4]);
		LowVIPReward = ConfigConvertExtend.ParseInt(dataStrs[5]);
		LowVIPRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[6]);
		// This is the only bool column, read last from column 7.
		IsShowNext = ConfigConvertExtend.ParseBool(dataStrs[7]);
	}
}
