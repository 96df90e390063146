/*
 * Gives one supervisor's stats at one level. It holds income, attack and health as doubles,
 * level-up prop id and number arrays, and separate owned attack and health values.
 */
using Dortario.Framework;

public class Data_SupervisorLevel
{
	public int Id;
	public int Level;
	public double Income;
	public double Attack;
	public double Health;
	public int[] LevelUpPropIds;
	public int[] LevelUpPropNums;
	public double OwnedAttack;
	public double OwnedHealth;
	

	public Data_SupervisorLevel(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		Level = ConfigConvertExtend.ParseInt(dataStrs[1]);
		Income = ConfigConvertExtend.ParseDouble(dataStrs[2]);
		Attack = ConfigConvertExtend.ParseDouble(dataStrs[3]);
		Health = ConfigConvertExtend.ParseDouble(dataStrs[4]);
		LevelUpPropIds = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
		LevelUpPropNums = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
		// OwnedAttack and OwnedHealth are separate columns from Attack and Health, so each pair
		// can differ per row.
		OwnedAttack = ConfigConvertExtend.ParseDouble(dataStrs[7]);
		OwnedHealth = ConfigConvertExtend.ParseDouble(dataStrs[8]);
	}
}
