/*
 * Describes one supervisor through ten positional columns: ids, a quality and a job enum, two
 * skill arrays, an unlock stage and count, and a locked avatar path.
 */
using Dortario.Framework;

public class Data_Supervisor
{
	public int Id;
	public int PiecePropId;
	public int AppearanceId;
	public SupervisorQuality Quality;
	public JobType Job;
	public int[] Skills;
	public int[] SubSkills;
	public int StageId;
	public int CountToUnlock;
	public string LockedAvatarPath;
	

	public Data_Supervisor(string[] dataStrs)
	{
		Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
		PiecePropId = ConfigConvertExtend.ParseInt(dataStrs[1]);
		AppearanceId = ConfigConvertExtend.ParseInt(dataStrs[2]);
		Quality = ConfigConvertExtend.ParseEnum<SupervisorQuality>(dataStrs[3]);
		Job = ConfigConvertExtend.ParseEnum<JobType>(dataStrs[4]);
		// Skills and SubSkills come from separate columns and are parsed independently, so their
		// lengths need not match.
		Skills = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
		SubSkills = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
		StageId = ConfigConvertExtend.ParseInt(dataStrs[7]);
		CountToUnlock = ConfigConvertExtend.ParseInt(dataStrs[8]);
		LockedAvatarPath = ConfigConvertExtend.ParseString(dataStrs[9]);
	}
}
