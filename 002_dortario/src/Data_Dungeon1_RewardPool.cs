/// <summary>
/// Reward pool for one HP bar. The three arrays are read from separate cells, so nothing here
/// checks that their lengths agree.
/// </summary>
public class Data_Dungeon1_RewardPool {
    // Excel表中顺序   0
    public int HPBarID;
    // Excel表中顺序   1
    public int[] RewardIDs;
    // Excel表中顺序   2
    public double[] RewardNums;
    // Excel表中顺序   3
    public int[] RewardGetProbability;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = HPBarID
    /// Index = 1 ; Type = int[] ; Name = RewardIDs
    /// Index = 2 ; Type = double[] ; Name = RewardNums
    /// Index = 3 ; Type = int[] ; Name = RewardGetProbability
    /// </summary>
    public Data_Dungeon1_RewardPool(string[] dataStrs){
        HPBarID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        // RewardIDs, RewardNums and RewardGetProbability are parsed independently. Entries only
        // line up by index if the sheet keeps them the same length.
        RewardIDs = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        RewardNums = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);
        RewardGetProbability = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[3]);
    }
}
