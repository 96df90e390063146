/*
 * Gives a skill's data at one level, keyed by id, sub id and skill level. It holds three double
 * effect values and a UILook int array, read from columns 0 to 6.
 */
using Dortario.Framework;

public class Data_SupervisorSkillLevel
{
	public int Id;
	public int SubId;
	public int SkillLevel;
	public double EffectValue1;
	public double EffectValue2;
	public double EffectValue3;
	public int[] UILook;
	

	public Data_SupervisorSkillLevel(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		SubId = ConfigConvertExtend.ParseInt(dataStrs[1]);
		SkillLevel = ConfigConvertExtend.ParseInt(dataStrs[2]);
		EffectValue1 = ConfigConvertExtend.ParseDouble(dataStrs[3]);
		EffectValue2 = ConfigConvertExtend.ParseDouble(dataStrs[4]);
		EffectValue3 = ConfigConvertExtend.ParseDouble(dataStrs[5]);
		UILook = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
	}
}
