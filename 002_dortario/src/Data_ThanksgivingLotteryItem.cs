/*
 * One prize slot in the Thanksgiving lottery: which item and how many, a tab color code, a rarity
 * flag and an integer weight.
 */
using Dortario.Framework;

public class Data_ThanksgivingLotteryItem
{
	public int Id;// 唯一ID
	public int RewardId;// 道具唯一ID
	public int RewardNumber;// 道具数量
	public int BackgroundColor;// 页签颜色
	public bool IsRare;// 是否稀有
	public int RewardWeight;// 奖励权重

	public Data_ThanksgivingLotteryItem(string[] dataStrs)
	{
		Id = dataStrs[0].ParseInt();
		RewardId = dataStrs[1].ParseInt();
		RewardNumber = dataStrs[2].ParseInt();
		BackgroundColor = dataStrs[3].ParseInt();
		IsRare = dataStrs[4].ParseBool();
		RewardWeight = dataStrs[5].ParseInt();
	}
}
