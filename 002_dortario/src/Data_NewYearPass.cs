/*
 * Builds one New Year pass level entry from a row of string cells. Each reward pairs an int id
 * with a double amount.
 */
using Dortario.Framework;

/// <summary>
/// NewYear_Pass.xlsx
/// </summary>
public class Data_NewYearPass
{
    public int ID;
    public int PassLevel;
    public int LevelNeed;
    public int NormalReward;
    public double NormalRewardNums;
    public int VIPReward;
    public double VIPRewardNums;
    public bool IsShowNext;

    public Data_NewYearPass(string[] dataStrs)
    {
        // Fields are assigned in column order 0 to 7. A row shorter than eight cells throws
        // IndexOutOfRangeException when the missing column is read.
        ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        PassLevel = ConfigConvertExtend.ParseInt(dataStrs[1]);
        LevelNeed = ConfigConvertExtend.ParseInt(dataStrs[2]);
        NormalReward = ConfigConvertExtend.ParseInt(dataStrs[3]);
        NormalRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[4]);
        VIPReward = ConfigConvertExtend.ParseInt(dataStrs[5]);
        VIPRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[6]);
        // IsShowNext is the last column (index 7) and is the only boolean in the row.
        IsShowNext = ConfigConvertExtend.ParseBool(dataStrs[7]);
    }
}
