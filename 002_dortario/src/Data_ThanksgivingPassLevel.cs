/*
 * One Thanksgiving pass level: the experience needed to reach PassLevel, a normal and a VIP reward
 * each given as item id plus double amount, and a next-level preview flag.
 */
using Dortario.Framework;

public class Data_ThanksgivingPassLevel
{
	public int ID;// 唯一ID
	public int PassLevel;//通行证等级
	public int LevelNeed;//所需经验
	public int NormalReward;//普通奖励
	public double NormalRewardNums;//普通奖励数量
	public int VIPReward;//Vip奖励
	public double VIPRewardNums;//Vip奖励数量
	public bool IsShowNext;//是否显示下一级

	public Data_ThanksgivingPassLevel(string[] dataStrs)
	{
		ID = dataStrs[0].ParseInt();
		PassLevel = dataStrs[1].ParseInt();
		LevelNeed = dataStrs[2].ParseInt();
		NormalReward = dataStrs[3].ParseInt();
		NormalRewardNums = dataStrs[4].ParseDouble();
		VIPReward = dataStrs[5].ParseInt();
		VIPRewardNums = dataStrs[6].ParseDouble();
		IsShowNext = dataStrs[7].ParseBool();
	}
}
