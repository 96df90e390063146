/// <summary>
/// One level of the Easter pass. The normal and VIP rewards each have an ID and a double count.
/// </summary>
public class Data_EasterPass {
    // Excel表中顺序   0
    public int Level;
    // Excel表中顺序   1
    public int ExpToNextLevel;
    // Excel表中顺序   2
    public int NormalRewardID;
    // Excel表中顺序   3
    public double NormalRewardCount;
    // Excel表中顺序   4
    public int VIPRewardID;
    // Excel表中顺序   5
    public double VIPRewardCount;
    // Excel表中顺序   6
    public bool IsShowNext;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Level
    /// Index = 1 ; Type = int ; Name = ExpToNextLevel
    /// Index = 2 ; Type = int ; Name = NormalRewardID
    /// Index = 3 ; Type = double ; Name = NormalRewardCount
    /// Index = 4 ; Type = int ; Name = VIPRewardID
    /// Index = 5 ; Type = double ; Name = VIPRewardCount
    /// Index = 6 ; Type = bool ; Name = IsShowNext
    /// </summary>
    public Data_EasterPass(string[] dataStrs){
        // Needs at least 7 cells. Level comes from cell 0, and ExpToNextLevel is the experience
        // from this level to the next.
        this.Level = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        ExpToNextLevel = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        NormalRewardID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        // Reward counts are read as double, not int, so fractional sheet values survive parsing.
        NormalRewardCount = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[3]);
        VIPRewardID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[4]);
        VIPRewardCount = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[5]);
        IsShowNext = Dortario.Framework.ConfigConvertExtend.ParseBool(dataStrs[6]);
    }
}
