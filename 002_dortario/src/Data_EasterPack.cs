/// <summary>
/// One Easter pack row. The sheet header names cell 3 CommodityId, but it fills RewardIds, which is
/// paired by index with RewardNums.
/// </summary>
public class Data_EasterPack {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public string Paytag;
    // Excel表中顺序   2
    public string Name;
    // Excel表中顺序   3
    public int[] RewardIds;
    // Excel表中顺序   4
    public double[] RewardNums;
    // Excel表中顺序   5
    public SprintActLimitType SprintActLimitType;
    // Excel表中顺序   6
    public int LimitNum;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = string ; Name = Paytag
    /// Index = 2 ; Type = string ; Name = Name
    /// Index = 3 ; Type = int[] ; Name = CommodityId
    /// Index = 4 ; Type = double[] ; Name = RewardNums
    /// Index = 5 ; Type = Enum(SprintActLimitType) ; Name = SprintActLimitType
    /// Index = 6 ; Type = int ; Name = LimitNum
    /// </summary>
    public Data_EasterPack(string[] dataStrs){
        // Needs at least 7 cells.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Paytag = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        Name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[2]);
        // RewardIds and RewardNums are separate cells and are matched only by position.
        RewardIds = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        RewardNums = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
        // The limit type comes from an enum cell and LimitNum from a plain int cell.
        SprintActLimitType = Dortario.Framework.ConfigConvertExtend.ParseEnum<SprintActLimitType>(dataStrs[5]);
        LimitNum = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[6]);
    }
}
