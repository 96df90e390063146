/*
 * Extends a task row. The base constructor parses the shared array first, then this class reads
 * columns 8 to 10.
 */
using Dortario.Framework;

public class Data_SupervisorPassTask : Data_Task
{
	public int PassID;
	public int AddExp;
	public BPTaskType StatisticType;
	

	public Data_SupervisorPassTask(string[] dataStrs):base(dataStrs)
	{
		PassID = ConfigConvertExtend.ParseInt(dataStrs[8]);
		AddExp = ConfigConvertExtend.ParseInt(dataStrs[9]);
		StatisticType = ConfigConvertExtend.ParseEnum<BPTaskType>(dataStrs[10]);
	}
}
