/*
 * Adds Lv and UpgradeNeedExp, read from columns 13 and 14 after the base constructor parses the
 * same array.
 */
using Dortario.Framework;

public class Data_Tactical_Chest : Data_QualityWeight
{
	public int Lv;
	public int UpgradeNeedExp;
	

	public Data_Tactical_Chest(string[] dataStrs) : base(dataStrs)
	{
		Lv = ConfigConvertExtend.ParseInt(dataStrs[13]);
		UpgradeNeedExp = ConfigConvertExtend.ParseInt(dataStrs[14]);
	}
}
