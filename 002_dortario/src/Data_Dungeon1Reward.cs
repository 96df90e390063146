/// <summary>
/// One reward row for the cycle dungeon. The reward count is an int here, while the pool sheet
/// stores counts as double.
/// </summary>
public class Data_Dungeon1Reward {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int RewardId;
    // Excel表中顺序   2
    public int RewardNumber;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = RewardId
    /// Index = 2 ; Type = int ; Name = RewardNumber
    /// </summary>
    public Data_Dungeon1Reward(string[] dataStrs){
        // Needs at least 3 cells.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        RewardId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardNumber = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
    }
}
