/*
 * Gives, per level, a draw count and four float rates, one each for the rare, epic, legendary and
 * mythical tiers. The rates are stored exactly as read, with no normalising.
 */
using Dortario.Framework;

public class Data_SupervisorCommonDraw
{
	public int Level;
	public int DrawCount;
	public float Rare;
	public float Epic;
	public float Legendary;
	public float Mythical;
	

	public Data_SupervisorCommonDraw(string[] dataStrs)
	{
		Level = ConfigConvertExtend.ParseInt(dataStrs[0]);
		DrawCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
		Rare = ConfigConvertExtend.ParseFloat(dataStrs[2]);
		Epic = ConfigConvertExtend.ParseFloat(dataStrs[3]);
		Legendary = ConfigConvertExtend.ParseFloat(dataStrs[4]);
		Mythical = ConfigConvertExtend.ParseFloat(dataStrs[5]);
	}
}
