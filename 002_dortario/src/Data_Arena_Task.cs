/*
 * Extends Data_Task with a season id. The base constructor runs on the same array before column 8
 * is read.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场任务
/// </summary>
public class Data_Arena_Task : Data_Task
{
    public int SeasonId;
    public Data_Arena_Task(string[] dataStrs):base(dataStrs)
    {
        SeasonId = dataStrs[8].ParseInt();
    }
}
