/*
 * Builds one battle-pass level entry from a row of string cells. Each row is keyed by ID and
 * carries a pass id, a level, the requirement for that level and three reward tracks.
 */
using Dortario.Framework;

/// <summary>
/// BP等级奖励 config
/// Battle_PassLevel.xlsx
/// </summary>
public class Data_PassLevel
{
    public int ID;
    public int BattlePassID;
    public int PassLevel;
    public int LevelNeed;
    /// <summary>
    /// Normal, low VIP and high VIP rewards each take two adjacent columns: an int reward id
    /// followed by a double amount.
    /// </summary>
    public int NormalReward;
    public double NormalRewardNums;
    public int LowVIPReward;
    public double LowVIPRewardNums;
    public int HighVIPReward;
    public double HighVIPRewardNums;
    public bool IsShowNext;

    public Data_PassLevel(string[] dataStrs)
    {
        ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        BattlePassID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        PassLevel = ConfigConvertExtend.ParseInt(dataStrs[2]);
        LevelNeed = ConfigConvertExtend.ParseInt(dataStrs[3]);
        NormalReward = ConfigConvertExtend.ParseInt(dataStrs[4]);
        NormalRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[5]);
        LowVIPReward = ConfigConvertExtend.ParseInt(dataStrs[6]);
        LowVIPRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[7]);
        HighVIPReward = ConfigConvertExtend.ParseInt(dataStrs[8]);
        HighVIPRewardNums = ConfigConvertExtend.ParseDouble(dataStrs[9]);
        // IsShowNext is read from index 10, so each row needs at least eleven cells.
        IsShowNext = ConfigConvertExtend.ParseBool(dataStrs[10]);
    }
}
