/*
 * Defines a supervisor piece prop pack, keyed by supervisor id and pack level. It holds a name, a
 * pay tag, prop id and count arrays, a single piece count, and the Off column kept as a string.
 */
using Dortario.Framework;

public class Data_SupervisorPiecePropPack
{
	public int SupervisorId;
	public int PackLevel;
	public string PackName;
	public StoreProductEnum PayTag;
	public int[] PropIds;
	public int[] PropCounts;
	public int PieceCount;
	public string Off;
	

	public Data_SupervisorPiecePropPack(string[] dataStrs)
	{
		SupervisorId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		PackLevel = ConfigConvertExtend.ParseInt(dataStrs[1]);
		PackName = ConfigConvertExtend.ParseString(dataStrs[2]);
		PayTag = ConfigConvertExtend.ParseEnum<StoreProductEnum>(dataStrs[3]);
		PropIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
		PropCounts = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
		PieceCount = ConfigConvertExtend.ParseInt(dataStrs[6]);
		Off = ConfigConvertExtend.ParseString(dataStrs[7]);
	}
}
