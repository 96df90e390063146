/*
 * Describes one TaskEnum task type: its type string, its parameter count, the IsRealityTask and
 * IsGain flags, and a description, read from columns 0 to 5 of one row.
 */
using Dortario.Framework;

public class Data_TaskType
{
	public TaskEnum TaskType;
	public string TypeString;
	public int ParamCount;
	public bool IsRealityTask;
	public bool IsGain;
	public string Desc;
	

	public Data_TaskType(string[] dataStrs)
	{
		TaskType = ConfigConvertExtend.ParseEnum<TaskEnum>(dataStrs[0]);
		TypeString = ConfigConvertExtend.ParseString(dataStrs[1]);
		ParamCount = ConfigConvertExtend.ParseInt(dataStrs[2]);
		IsRealityTask = ConfigConvertExtend.ParseBool(dataStrs[3]);
		IsGain = ConfigConvertExtend.ParseBool(dataStrs[4]);
		Desc = ConfigConvertExtend.ParseString(dataStrs[5]);
	}
}
