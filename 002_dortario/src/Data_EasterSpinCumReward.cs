/// <summary>
/// Cumulative spin reward row. TotalCount is the spin count that goes with this reward.
/// </summary>
public class Data_EasterSpinCumReward {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int TotalCount;
    // Excel表中顺序   2
    public int RewardId;
    // Excel表中顺序   3
    public int RewardNumber;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = TotalCount
    /// Index = 2 ; Type = int ; Name = RewardId
    /// Index = 3 ; Type = int ; Name = RewardNumber
    /// </summary>
    public Data_EasterSpinCumReward(string[] dataStrs){
        // Needs at least 4 cells, all parsed as int.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        TotalCount = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        RewardNumber = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
