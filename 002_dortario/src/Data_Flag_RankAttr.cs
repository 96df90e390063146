/// <summary>
/// Flag stats for one rank. BattleAttributes and BattleAttributeNums are separate cells paired by
/// index.
/// </summary>
public class Data_Flag_RankAttr {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int Rank;
    // Excel表中顺序   2
    public double ComAnti;
    // Excel表中顺序   3
    public BattleAttributeEnum[] BattleAttributes;
    // Excel表中顺序   4
    public double[] BattleAttributeNums;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = Rank
    /// Index = 2 ; Type = double ; Name = ComAnti
    /// Index = 3 ; Type = Enum(BattleAttributeEnum)[] ; Name = BattleAttributes
    /// Index = 4 ; Type = double[] ; Name = BattleAttributeNums
    /// </summary>
    public Data_Flag_RankAttr(string[] dataStrs){
        // Needs at least 5 cells.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Rank = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        ComAnti = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[2]);
        // The attribute kinds and their values are parsed independently, and nothing checks that
        // their lengths match.
        BattleAttributes = Dortario.Framework.ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[3]);
        BattleAttributeNums = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
    }
}
