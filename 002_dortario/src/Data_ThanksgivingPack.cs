/*
 * Describes a paid Thanksgiving pack: its store Paytag, name, rewards as parallel id and amount
 * arrays, and a purchase cap of LimitNum per SprintActLimitType period.
 */
using Dortario.Framework;

public class Data_ThanksgivingPack
{
	public int Id;// 唯一ID
	public string Paytag;// 付费商品ID
	public string Name;// 商品名称
	public int[] RewardIds;// 奖励唯一ID
	public double[] RewardNums;// 奖励数量
	public SprintActLimitType SprintActLimitType;// 限购类型(每日/每期)
	public int LimitNum;// 限制次数

	public Data_ThanksgivingPack(string[] dataStrs)
	{
		Id = dataStrs[0].ParseInt();
		Paytag = dataStrs[1].ParseString();
		Name = dataStrs[2].ParseString();
		// RewardNums[i] is the amount for RewardIds[i], so both cells need the same entry count.
		RewardIds = dataStrs[3].ParseIntArray();
		RewardNums = dataStrs[4].ParseDoubleArray();
		SprintActLimitType = dataStrs[5].ParseEnum<SprintActLimitType>();
		LimitNum = dataStrs[6].ParseInt();
	}
}
