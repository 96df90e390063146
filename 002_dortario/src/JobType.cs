/// <summary>
/// Business is 1 and Battle is 2; 0 is not a job.
/// </summary>
public enum JobType
{
	Business = 1,// 经营
	Battle = 2 // 战斗
}
