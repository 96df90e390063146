/*
 * Maps a robot ID in column 0 to a display name in column 1.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场机器人名字
/// </summary>
public class Data_Arena_Robot_Name
{
    public int ID;
    /// <summary>
    /// 机器人名字
    /// </summary>
    public string Name;

    /// <summary>
    /// Only the first two cells are read, and any extra cells are ignored.
    /// </summary>
    public Data_Arena_Robot_Name(string[] dataStrs)
    {
        ID = dataStrs[0].ParseInt();
        Name = dataStrs[1].ParseString();
    }
}
