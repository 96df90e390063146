/*
 * Describes one milestone level of an arena season, built from the first seven columns of a string
 * array. Season, star level and level are read from three separate columns.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场疲劳值配置表
/// </summary>
public class Data_Arena_Milestone
{
    /// <summary>
    /// 赛季Id
    /// </summary>
    public int SeasonId;
    public int StarLv;
    public int Level;
    /// <summary>
    /// 里程碑等级名字
    /// </summary>
    public string Name;
    /// <summary>
    /// 升级所需的经验
    /// </summary>
    public int NeedExp;
    /// <summary>
    /// 每日里程碑奖励[packetId1,packetId2]
    /// </summary>
    public int[] RewardIdList;
    /// <summary>
    /// 每日里程碑奖励数量[num1,num2]
    /// </summary>
    public int[] RewardCountList;

    /// <summary>
    /// Needs at least seven cells. RewardIdList and RewardCountList are parsed separately, and
    /// their lengths are not compared.
    /// </summary>
    public Data_Arena_Milestone(string[] dataStrs)
    {
        SeasonId = dataStrs[0].ParseInt();
        StarLv = dataStrs[1].ParseInt();
        Level = dataStrs[2].ParseInt();
        Name = dataStrs[3].ParseString();
        NeedExp = dataStrs[4].ParseInt();
        RewardIdList = dataStrs[5].ParseIntArray();
        RewardCountList = dataStrs[6].ParseIntArray();
    }
}
