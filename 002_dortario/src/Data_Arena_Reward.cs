using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场奖励
/// </summary>
public class Data_Arena_Reward
{
    /// <summary>
    /// 赛季Id
    /// </summary>
    public int SeasonId;
    public int StarLv;
    public int id;
    /// <summary>
    /// 排名区间 [range1_1, range1_2, range2_1, range2_2 ... rangen_1, rangen_2]，每两个为一组
    /// </summary>
    public int[] RankRange;
    /// <summary>
    /// 日结算奖励配置 [packetId1, count1, packetId2, count2 ... packetIdn, countn]，每两个连续元素组成一组 {packetId, count}表示数量元素,表示【packetId,count】,可以随着区间的个数而变化。
    /// </summary>
    public int[][] DailyReward;
    /// <summary>
    /// 一次性奖励道具id(次赛季=主赛季+1)
    /// </summary>
    public int RewardId_1;
    /// <summary>
    /// 一次性奖励道具数量{1,250}
    /// </summary>
    public int[] RewardId_2;
    /// <summary>
    /// 主赛季结算奖励
    /// </summary>
    public int[][] SeasonReward;
    /// <summary>
    /// 美术资源样式4｜5｜8｜9（错层4-5间隔1，错层8-9间隔4）
    /// </summary>
    public int PrefabStyle;

    /// <summary>
    /// SeasonId and StarLv pick the tier of this reward row, and id picks the row within that tier.
    /// </summary>
    public Data_Arena_Reward(string[] dataStrs)
    {
        SeasonId = dataStrs[0].ParseInt();
        StarLv = dataStrs[1].ParseInt();
        id = dataStrs[2].ParseInt();
        // RankRange is flat and holds two values per range, so it should have an even length; for
        // example, {1,3,4,10} gives the ranges 1–3 and 4–10.
        RankRange = dataStrs[3].ParseIntArray();
        // DailyReward and SeasonReward are read as 2D arrays, unlike RankRange, which is read as a
        // flat array.
        DailyReward = dataStrs[4].ParseIntArray2D();
        RewardId_1 = dataStrs[5].ParseInt();
        // Although its name looks like an id, RewardId_2 holds the one-time reward amounts, for
        // example {1,250}.
        RewardId_2 = dataStrs[6].ParseIntArray();
        SeasonReward = dataStrs[7].ParseIntArray2D();
        PrefabStyle = dataStrs[8].ParseInt();
    }
}
