/*
 * Defines one paid supervisor draw pack by level. It holds a name, a StoreProductEnum pay tag,
 * separate prop id and count arrays, a duration, and the Off column kept as a plain string.
 */
using Dortario.Framework;

public class Data_SupervisorDrawPack
{
	public int PackLevel;
	public string PackName;
	public StoreProductEnum PayTag;
	public int[] PropIds;
	public int[] PropCounts;
	public int PackDuration;
	public string Off;
	

	public Data_SupervisorDrawPack(string[] dataStrs)
	{
		PackLevel = ConfigConvertExtend.ParseInt(dataStrs[0]);
		PackName = ConfigConvertExtend.ParseString(dataStrs[1]);
		PayTag = ConfigConvertExtend.ParseEnum<StoreProductEnum>(dataStrs[2]);
		PropIds = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
		PropCounts = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
		PackDuration = ConfigConvertExtend.ParseInt(dataStrs[5]);
		Off = ConfigConvertExtend.ParseString(dataStrs[6]);
	}
}
