/*
 * Describes one growth pack for a stage: its pay tag, pack id, item name and prop ids. Unlike the
 * other pack rows, the pay tag comes first in column order.
 */
using Dortario.Framework;

public class Data_SupervisorGrowthPack
{
	public StoreProductEnum Paytag;
	public int StageId;
	public int PackId;
	public string ItemName;
	public int[] PropIds;
	/// <summary>
	/// These counts are doubles, unlike the int counts in the other pack rows.
	/// </summary>
	public double[] PropCounts;
	

	public Data_SupervisorGrowthPack(string[] dataStrs)
	{
		Paytag = ConfigConvertExtend.ParseEnum<StoreProductEnum>(dataStrs[0]);
		StageId = ConfigConvertExtend.ParseInt(dataStrs[1]);
		PackId = ConfigConvertExtend.ParseInt(dataStrs[2]);
		ItemName = ConfigConvertExtend.ParseString(dataStrs[3]);
		PropIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
		PropCounts = ConfigConvertExtend.ParseDoubleArray(dataStrs[5]);
	}
}
