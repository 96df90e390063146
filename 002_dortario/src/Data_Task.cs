using System;
using Dortario.Framework;

public class Data_Task
{
    /// <summary>
    /// ID	
    /// </summary>
    public int ID;
    /// <summary>
    /// 任务类型	
    /// </summary>
    public string TaskType;
    /// <summary>
    /// 任务参数（int，需大于0）	
    /// </summary>
    public double[] TaskParams;
    /// <summary>
    /// 任务积分奖励id	
    /// </summary>
    public int[] TaskAwards;
    /// <summary>
    /// 任务积分奖励数量	
    /// </summary>
    public double[] TaskAwardNums;
    /// <summary>
    /// 任务图标
    /// </summary>
    public string TaskIcon;
    /// <summary>
    /// 任务描述	
    /// </summary>
    public string TaskDesc;
    /// <summary>
    /// 跳转类型
    /// </summary>
    public int JumpType;

    /// <summary>
    /// The column order must match the table. TaskParams and TaskAwardNums are parsed as doubles,
    /// even though the table describes the params as int.
    /// </summary>
    public Data_Task(String[] dataStrs)
    {
        int index = 0;
        ID = dataStrs[index++].ParseInt();
        TaskType = dataStrs[index++].ParseString();
        TaskParams = dataStrs[index++].ParseDoubleArray();
        TaskAwards = dataStrs[index++].ParseIntArray();
        TaskAwardNums = dataStrs[index++].ParseDoubleArray();
        TaskIcon = dataStrs[index++].ParseString();
        TaskDesc = dataStrs[index++].ParseString();
        JumpType = dataStrs[index++].ParseInt();
    }

    public Data_Task() { }
}
