/*
 * Pairs a required total draw count with the item id and amount tied to reaching it, read from
 * four columns.
 */
using Dortario.Framework;

public class Data_ThanksgivingLotteryTotal
{
	public int Id;// 唯一ID
	public int TotalCount;// 要求总次数
	public int RewardId;// 道具ID
	public int RewardNumber;// 道具数量

	public Data_ThanksgivingLotteryTotal(string[] dataStrs)
	{
		Id = dataStrs[0].ParseInt();
		TotalCount = dataStrs[1].ParseInt();
		RewardId = dataStrs[2].ParseInt();
		RewardNumber = dataStrs[3].ParseInt();
	}
}
