using System;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// Holds one six-column lottery entry: reward ID and count, a background color code, a rare flag
/// and an integer weight. The column order matches the other lottery item rows.
/// </summary>
public class Data_NewYearLotteryItem
{
	public Int32 Id;
	public Int32 RewardId;
	public Int32 RewardNumber;
	public Int32 BackgroundColor;
	public Boolean IsRare;
	public Int32 RewardWeight;

	public Data_NewYearLotteryItem(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		RewardId = ConfigConvertExtend.ParseInt(dataStrs[1]);
		RewardNumber = ConfigConvertExtend.ParseInt(dataStrs[2]);
		BackgroundColor = ConfigConvertExtend.ParseInt(dataStrs[3]);
		IsRare = ConfigConvertExtend.ParseBool(dataStrs[4]);
		RewardWeight = ConfigConvertExtend.ParseInt(dataStrs[5]);
	}

}
