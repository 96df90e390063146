/*
 * Holds one row of store constants, parsed from a string array whose columns sit at fixed
 * positions 0 to 9. Every field is public and set once, in the constructor. The array must have at
 * least ten entries, or the indexing below throws.
 */
using Dortario.Framework;

public class Data_Store_Const
{
	public int Id;
	public int QuadrupleDurationDays;
	public int WeeklyCardDurationDays;
	public int MonthlyCardDurationDays;
	public int ArenaPackVictoryPopCondition;
	public int ArenaPackLosingPopCondition;
	public int StartLootToStopLootMinCount;
	public long StopLootToPopPackTime;
	public int NewPlayerSellDuration;
	public int NewPlayerWaitSellDuration;
	

	public Data_Store_Const(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		QuadrupleDurationDays = ConfigConvertExtend.ParseInt(dataStrs[1]);
		WeeklyCardDurationDays = ConfigConvertExtend.ParseInt(dataStrs[2]);
		MonthlyCardDurationDays = ConfigConvertExtend.ParseInt(dataStrs[3]);
		ArenaPackVictoryPopCondition = ConfigConvertExtend.ParseInt(dataStrs[4]);
		ArenaPackLosingPopCondition = ConfigConvertExtend.ParseInt(dataStrs[5]);
		StartLootToStopLootMinCount = ConfigConvertExtend.ParseInt(dataStrs[6]);
		// This is the only column read as a long; every other column here is read as an int.
		StopLootToPopPackTime = ConfigConvertExtend.ParseLong(dataStrs[7]);
		NewPlayerSellDuration = ConfigConvertExtend.ParseInt(dataStrs[8]);
		NewPlayerWaitSellDuration = ConfigConvertExtend.ParseInt(dataStrs[9]);
	}
}
