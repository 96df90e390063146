using Dortario.Framework;

/// <summary>
/// 春节bp - 任务 config
/// NewYear_Task.xlsx
/// </summary>
public class Data_NewYearTask : Data_Task
{
    public int AddExp;

    /// <summary>
    /// The base Data_Task reads columns 0 to 7, so this class reads from index 8 on.
    /// </summary>
    public Data_NewYearTask(string[] dataStrs) : base(dataStrs)
    {
        AddExp = ConfigConvertExtend.ParseInt(dataStrs[8]);
    }
}
