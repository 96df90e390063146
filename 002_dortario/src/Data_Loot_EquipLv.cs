/*
 * Holds one two-column row: an integer offset from the player level, paired with an integer
 * weight.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Loot_EquipLv
{
	public Int32 OffsetBetweenEquipLvAndPlayerLv;
	public Int32 Weight;

	public Data_Loot_EquipLv(string[] dataStrs)
	{
		OffsetBetweenEquipLvAndPlayerLv = ConfigConvertExtend.ParseInt(dataStrs[0]);//掠夺时，刷出的装备等级 = 玩家等级 （即 + 0),可以刷出的装备等级上下限，例如：上限2，下限-1，则刷出的装备不会超过玩家等级+2，也不会低于玩家等级-1;
		Weight = ConfigConvertExtend.ParseInt(dataStrs[1]);
	}

}
