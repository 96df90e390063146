/*
 * Lists, for one pool id, an int array of super cumulative rewards and four rate-up card arrays.
 * Across columns 2 to 5, the card arrays run in the order mythical, legendary, epic, rare, each
 * parsed on its own.
 */
using Dortario.Framework;

public class Data_SupervisorRateUpPool
{
	public int PoolId;
	public int[] SuperCumulativeRewards;
	public int[] RateUpMythicalCards;
	public int[] RateUpLegendaryCards;
	public int[] RateUpEpicCards;
	public int[] RateUpRareCards;
	

	public Data_SupervisorRateUpPool(string[] dataStrs)
	{
		PoolId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		SuperCumulativeRewards = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
		RateUpMythicalCards = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
		RateUpLegendaryCards = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
		RateUpEpicCards = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
		RateUpRareCards = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
	}
}
