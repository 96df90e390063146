/*
 * Holds one two-column row mapping a system ID, kept as Int32 rather than SystemIDEnum, to a
 * shovel cost.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Loot_ShovelCost
{
	public Int32 SystemID4Loot;
	public Int32 ShovelCost;

	public Data_Loot_ShovelCost(string[] dataStrs)
	{
		SystemID4Loot = ConfigConvertExtend.ParseInt(dataStrs[0]);//格式:系统ID (DataStruct_Prop_Bye_Product);
		ShovelCost = ConfigConvertExtend.ParseInt(dataStrs[1]);
	}

}
