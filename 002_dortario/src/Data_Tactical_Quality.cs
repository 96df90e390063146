/*
 * Maps an EquipQuality to a background path and a random background path, read from columns 0 to
 * 2.
 */
using Dortario.Framework;

public class Data_Tactical_Quality
{
	public Dortario.PB.EquipQuality Quality;
	public string BgPath;
	public string RandomBgPath;
	

	public Data_Tactical_Quality(string[] dataStrs)
	{
		Quality = ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[0]);
		BgPath = ConfigConvertExtend.ParseString(dataStrs[1]);
		RandomBgPath = ConfigConvertExtend.ParseString(dataStrs[2]);
	}
}
