/// <summary>
/// Flip box rewards by level type. There are two sets of reward types, counts and weights: a normal
/// set and a weekly rank set.
/// </summary>
public class Data_FlipBoxAward {
    // Excel表中顺序   0
    public int id;
    // Excel表中顺序   1
    public int levelType;
    // Excel表中顺序   2
    public int[] rewardType;
    // Excel表中顺序   3
    public double[] rewardCount;
    // Excel表中顺序   4
    public int[] typeWeight;
    // Excel表中顺序   5
    public int[] rewardType_weeklyRank;
    // Excel表中顺序   6
    public double[] rewardCount_weeklyRank;
    // Excel表中顺序   7
    public int[] typeWeight_weeklyRank;
    // Excel表中顺序   8
    public bool isFirstEnter;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = ID
    /// Index = 1 ; Type = int ; Name = LevelType
    /// Index = 2 ; Type = int[] ; Name = RewardTypes
    /// Index = 3 ; Type = double[] ; Name = RewardCounts
    /// Index = 4 ; Type = int[] ; Name = TypeWeights
    /// Index = 5 ; Type = int[] ; Name = RewardTypes_WeeklyRank
    /// Index = 6 ; Type = double[] ; Name = RewardCounts_WeeklyRank
    /// Index = 7 ; Type = int[] ; Name = TypeWeights_WeeklyRank
    /// Index = 8 ; Type = bool ; Name = IsFirstEnter
    /// </summary>
    public Data_FlipBoxAward(string[] dataStrs){
        // Needs at least 9 cells.
        id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        levelType = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        // Cells 2 to 4 are a type, count and weight set matched by index, and their lengths are
        // not checked here.
        rewardType = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        rewardCount = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);
        typeWeight = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        // Cells 5 to 7 repeat the same layout for the weekly rank rewards.
        rewardType_weeklyRank = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[5]);
        rewardCount_weeklyRank = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[6]);
        typeWeight_weeklyRank = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[7]);
        isFirstEnter = Dortario.Framework.ConfigConvertExtend.ParseBool(dataStrs[8]);
    }
}
