/*
 * Holds the fixed data for one supervisor skill: its id, a SupervisorSkillType, and its name,
 * description and icon strings, read from columns 0 to 4.
 */
using Dortario.Framework;

public class Data_SupervisorSkillBase
{
	public int Id;
	public SupervisorSkillType SkillType;
	public string SkillName;
	public string SkillDescription;
	public string SkillIcon;
	

	public Data_SupervisorSkillBase(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		SkillType = ConfigConvertExtend.ParseEnum<SupervisorSkillType>(dataStrs[1]);
		SkillName = ConfigConvertExtend.ParseString(dataStrs[2]);
		SkillDescription = ConfigConvertExtend.ParseString(dataStrs[3]);
		SkillIcon = ConfigConvertExtend.ParseString(dataStrs[4]);
	}
}
