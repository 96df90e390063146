/*
 * Holds one four-column row pairing a TotalCount value with a reward ID and a reward amount, all
 * parsed as integers.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_HallowLotteryTotalItem
{
    public Int32 Id;
    public Int32 TotalCount;
    public Int32 RewardId;
    public Int32 RewardNumber;

    public Data_HallowLotteryTotalItem(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        TotalCount = ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardId = ConfigConvertExtend.ParseInt(dataStrs[2]);
        RewardNumber = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }

}
