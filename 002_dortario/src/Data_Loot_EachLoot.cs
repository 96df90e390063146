/*
 * Holds one per-level loot row: the experience gained for each loot as Int32, and the coin amount
 * for each loot as Double.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Loot_EachLoot
{
	public Int32 Lv;
	public Int32 ExpGetEachLoot;
	public Double MinuteCoinGetEachLoot;

	public Data_Loot_EachLoot(string[] dataStrs)
	{
		Lv = ConfigConvertExtend.ParseInt(dataStrs[0]);
		ExpGetEachLoot = ConfigConvertExtend.ParseInt(dataStrs[1]);
		MinuteCoinGetEachLoot = ConfigConvertExtend.ParseDouble(dataStrs[2]);
	}

}
