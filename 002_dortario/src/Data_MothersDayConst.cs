/*
 * Holds one five-column constants row for this event's buyable pass experience item: ID, icon
 * path, diamond price, name and description.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_MothersDayConst
{
	public Int32 Id;
	public String PassExpIcon;
	public Int32 PassExpCostDiamond;
	public String PassExpName;
	public String PassExpDesc;

	public Data_MothersDayConst(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);//ID;
		PassExpIcon = ConfigConvertExtend.ParseString(dataStrs[1]);//购买单倍经验的图标;
		PassExpCostDiamond = ConfigConvertExtend.ParseInt(dataStrs[2]);//单倍经验花费的钻石数量;
		PassExpName = ConfigConvertExtend.ParseString(dataStrs[3]);//经验名称;
		PassExpDesc = ConfigConvertExtend.ParseString(dataStrs[4]);//经验加成描述;
	}

}
