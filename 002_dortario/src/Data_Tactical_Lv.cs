/*
 * Gives one tactical's stats at one level: HP, ATK and SPEED as doubles, battle attributes as an
 * enum array with a double array, and an upgrade count.
 */
using Dortario.Framework;

public class Data_Tactical_Lv
{
	public int TacticalId;
	public int Lv;
	public double HP;
	public double ATK;
	public double SPEED;
	public BattleAttributeEnum[] BattleAttributes;
	public double[] BattleAttributeNums;
	public int UpgradeNeedCount;
	

	public Data_Tactical_Lv(string[] dataStrs)
	{
		TacticalId = ConfigConvertExtend.ParseInt(dataStrs[0]);
		Lv = ConfigConvertExtend.ParseInt(dataStrs[1]);
		HP = ConfigConvertExtend.ParseDouble(dataStrs[2]);
		ATK = ConfigConvertExtend.ParseDouble(dataStrs[3]);
		SPEED = ConfigConvertExtend.ParseDouble(dataStrs[4]);
		// Attributes and their numbers are separate columns parsed independently, so their lengths
		// are not checked against each other.
		BattleAttributes = ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[5]);
		BattleAttributeNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[6]);
		UpgradeNeedCount = ConfigConvertExtend.ParseInt(dataStrs[7]);
	}
}
