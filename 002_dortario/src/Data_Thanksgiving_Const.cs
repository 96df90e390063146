/*
 * Single settings row for buying Thanksgiving pass experience: the diamond price plus the icon,
 * name and description shown for that experience.
 */
using Dortario.Framework;

public class Data_Thanksgiving_Const
{
	public int Id;// 唯一ID
	public string PassExpIcon;// 购买经验图标
	public int PassExpCostDiamond;// 购买经验花费钻石
	public string PassExpName;// 经验名称
	public string PassExpDesc;// 经验描述

	public Data_Thanksgiving_Const(string[] dataStrs)
	{
		Id = dataStrs[0].ParseInt();
		PassExpIcon = dataStrs[1].ParseString();
		PassExpCostDiamond = dataStrs[2].ParseInt();
		PassExpName = dataStrs[3].ParseString();
		PassExpDesc = dataStrs[4].ParseString();
	}
}
