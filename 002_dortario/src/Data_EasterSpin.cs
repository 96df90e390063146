/// <summary>
/// One slot of the Easter spin. RewardWeight is that slot's draw weight.
/// </summary>
public class Data_EasterSpin {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int RewardId;
    // Excel表中顺序   2
    public int RewardNumber;
    // Excel表中顺序   3
    public int BackgroundColor;
    // Excel表中顺序   4
    public bool IsPreview;
    // Excel表中顺序   5
    public int RewardWeight;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = RewardId
    /// Index = 2 ; Type = int ; Name = RewardNumber
    /// Index = 3 ; Type = int ; Name = BackgroundColor
    /// Index = 4 ; Type = bool ; Name = IsPreview
    /// Index = 5 ; Type = int ; Name = RewardWeight
    /// </summary>
    public Data_EasterSpin(string[] dataStrs){
        // Needs at least 6 cells.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        RewardId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardNumber = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        // The background colour is stored as an int cell, not parsed with ParseColor32 like the
        // colours in other sheets.
        BackgroundColor = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
        IsPreview = Dortario.Framework.ConfigConvertExtend.ParseBool(dataStrs[4]);
        RewardWeight = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[5]);
    }
}
