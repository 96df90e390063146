/*
 * A weekly reward node: the points needed to open it and the attached item id and double amount.
 */
using Dortario.Framework;

public class Data_WeeklyReward
{
	public int Id; //唯一id
	public int NeedPoints;//开启该节点需要的点数
	public int RewardId;
	public double RewardNum;

    public Data_WeeklyReward(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        NeedPoints = dataStrs[1].ParseInt();
        RewardId = dataStrs[2].ParseInt();
        RewardNum = dataStrs[3].ParseDouble();
    }
}
