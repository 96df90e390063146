/*
 * Holds one ranking reward band of six columns: an ID, a reward type, upper and lower ranking
 * bounds, and the reward IDs and amounts.
 */
using System;
using Dortario.Framework;
using Dortario.PB;


public class Data_HallowmasBossRankingReward
{
    public Int32 Id;
    public Int32 RewardType;
    public Int32 RequiredMaxRanking;
    public Int32 RequiredMinRanking;
    public String RewardIdList;
    public String RewardNumberList;

    public Data_HallowmasBossRankingReward(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Stored as a plain Int32 rather than parsed to an enum, so any integer in the cell is
        // kept.
        RewardType = ConfigConvertExtend.ParseInt(dataStrs[1]); //格式: CsvEnum_RankRewardType;
        RequiredMaxRanking = ConfigConvertExtend.ParseInt(dataStrs[2]);
        RequiredMinRanking = ConfigConvertExtend.ParseInt(dataStrs[3]);
        // Both reward lists stay as unsplit raw strings, unlike the array columns of the pack
        // tables.
        RewardIdList = ConfigConvertExtend.ParseString(dataStrs[4]);
        RewardNumberList = ConfigConvertExtend.ParseString(dataStrs[5]);
    }

}
