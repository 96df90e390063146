/*
 * Defines a lottery reward linked to a total count, holding the reward id and number; all four
 * columns are read as integers.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneLotteryReward
{
    public int Id;
    public int TotalCount;
    public int RewardId;
    public int RewardNumber;

    public Data_BirthdayOneLotteryReward(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        TotalCount = dataStrs[1].ParseInt();
        RewardId = dataStrs[2].ParseInt();
        RewardNumber = dataStrs[3].ParseInt();
    }
}
