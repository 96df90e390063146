/*
 * Arena robot row that adds nothing to Data_Robot; the base constructor does all the parsing.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场机器人
/// </summary>
public class Data_Arena_Robot : Data_Robot
{
    public Data_Arena_Robot(string[] dataStrs):base(dataStrs)
    {
        
    }
}
