/*
 * Adds battle-pass columns to a task row. The base constructor parses the same row first, then
 * columns 8 to 10 supply pass id, experience and statistic type.
 */
using Dortario.Framework;

/// <summary>
/// BP任务表 config
/// Battle_PassTask.xlsx
/// </summary>
public class Data_PassTask : Data_Task
{
    public int PassID;
    public int AddExp;
    public BPTaskType StatisticType;

    public Data_PassTask(string[] dataStrs) : base(dataStrs)
    {
        PassID = ConfigConvertExtend.ParseInt(dataStrs[8]);
        AddExp = ConfigConvertExtend.ParseInt(dataStrs[9]);
        StatisticType = ConfigConvertExtend.ParseEnum<BPTaskType>(dataStrs[10]);
    }
}
