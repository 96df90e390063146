/// <summary>
/// Constants for the Easter event: the pass experience item and quality backgrounds. Strings are
/// kept as ParseString returns them.
/// </summary>
public class Data_EasterConst {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public string PassExpIcon;
    // Excel表中顺序   2
    public int PassExpCostDiamond;
    // Excel表中顺序   3
    public string PassExpName;
    // Excel表中顺序   4
    public string PassExpDesc;
    // Excel表中顺序   5
    public string QualityBlueBG;
    // Excel表中顺序   6
    public string QualityPurpleBG;
    // Excel表中顺序   7
    public string QualityGoldBG;
    // Excel表中顺序   8
    public string QualityDefaultBG;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = string ; Name = PassExpIcon
    /// Index = 2 ; Type = int ; Name = PassExpCostDiamond
    /// Index = 3 ; Type = string ; Name = PassExpName
    /// Index = 4 ; Type = string ; Name = PassExpDesc
    /// Index = 5 ; Type = string ; Name = QualityBlueBG
    /// Index = 6 ; Type = string ; Name = QualityPurpleBG
    /// Index = 7 ; Type = string ; Name = QualityGoldBG
    /// Index = 8 ; Type = string ; Name = QualityDefaultBG
    /// </summary>
    public Data_EasterConst(string[] dataStrs){
        // Needs at least 9 cells, in the order shown above. The four quality background paths are
        // separate columns, so their order decides which path goes with which quality.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        PassExpIcon = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        // The diamond cost is an int cell between two string cells. A column shift here would put
        // text into ParseInt.
        PassExpCostDiamond = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        PassExpName = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[3]);
        PassExpDesc = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[4]);
        QualityBlueBG = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[5]);
        QualityPurpleBG = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[6]);
        QualityGoldBG = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[7]);
        QualityDefaultBG = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[8]);
    }
}
