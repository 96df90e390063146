/*
 * Gives one supervisor's data at one star. It holds the max level, income, attack and health, a
 * SkillLevel int array, the pieces needed to upgrade, and owned attack and health values, across
 * columns 0 to 9.
 */
using Dortario.Framework;

public class Data_SupervisorStar
{
	public int Id;
	public int Star;
	public int MaxLevel;
	public double Income;
	public double Attack;
	public double Health;
	public int[] SkillLevel;
	public int UpgradeNeedPieceNum;
	public double OwnedAttack;
	public double OwnedHealth;
	

	public Data_SupervisorStar(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		Star = ConfigConvertExtend.ParseInt(dataStrs[1]);
		MaxLevel = ConfigConvertExtend.ParseInt(dataStrs[2]);
		Income = ConfigConvertExtend.ParseDouble(dataStrs[3]);
		Attack = ConfigConvertExtend.ParseDouble(dataStrs[4]);
		Health = ConfigConvertExtend.ParseDouble(dataStrs[5]);
		// SkillLevel here is an int array, unlike the single SkillLevel int in
		// Data_SupervisorSkillLevel.
		SkillLevel = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
		UpgradeNeedPieceNum = ConfigConvertExtend.ParseInt(dataStrs[7]);
		OwnedAttack = ConfigConvertExtend.ParseDouble(dataStrs[8]);
		OwnedHealth = ConfigConvertExtend.ParseDouble(dataStrs[9]);
	}
}
