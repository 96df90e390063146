/*
 * Holds one purchasable pack row of seven columns: an ID, a pay tag, a name, reward ID and amount
 * arrays, a limit type enum and a limit count.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_HallowmasPack
{
    public Int32 Id;
    public String Paytag;
    public String Name;
    public Int32[] RewardIds;
    public Double[] RewardNums;
    public SprintActLimitType SprintActLimitType;
    public Int32 LimitNum;


    public Data_HallowmasPack(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        Paytag = ConfigConvertExtend.ParseString(dataStrs[1]);
        Name = ConfigConvertExtend.ParseString(dataStrs[2]);
        // Reward IDs are Int32 but amounts are Double. The two come from separate columns and
        // their lengths are not compared here.
        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
        SprintActLimitType = ConfigConvertExtend.ParseEnum<SprintActLimitType>(dataStrs[5]);
        LimitNum = ConfigConvertExtend.ParseInt(dataStrs[6]);
    }

}
