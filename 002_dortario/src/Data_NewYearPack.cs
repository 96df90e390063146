/*
 * Builds one New Year pack entry from a row of string cells. It reads seven fixed columns,
 * including reward arrays, a limit type enum and a limit count.
 */
using Dortario.Framework;

public class Data_NewYearPack
{
    public int Id;
    public string Paytag;
    public string Name;
    public int[] RewardIds;
    public double[] RewardNums;
    public SprintActLimitType SprintActLimitType;
    public int LimitNum;
    public Data_NewYearPack(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        Paytag = ConfigConvertExtend.ParseString(dataStrs[1]);
        Name = ConfigConvertExtend.ParseString(dataStrs[2]);
        // RewardIds and RewardNums come from separate columns and are parsed independently.
        // Nothing here checks that their lengths match, so the table must keep them paired by
        // position.
        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
        SprintActLimitType = ConfigConvertExtend.ParseEnum<SprintActLimitType>(dataStrs[5]);
        LimitNum = ConfigConvertExtend.ParseInt(dataStrs[6]);
    }
}
