/*
 * Gives, per AdLv, the number of ad watches needed to upgrade and a draw count, from columns 0 to
 * 2.
 */
using Dortario.Framework;

public class Data_Tactical_AD
{
	public int AdLv;
	public int UpgradeNeedWatchAdCount;
	public int DrawCount;
	

	public Data_Tactical_AD(string[] dataStrs)
	{
		AdLv = ConfigConvertExtend.ParseInt(dataStrs[0]);
		UpgradeNeedWatchAdCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
		DrawCount = ConfigConvertExtend.ParseInt(dataStrs[2]);
	}
}
