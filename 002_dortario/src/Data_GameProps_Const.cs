/// <summary>
/// Single constants row listing the prop IDs kept in ReportPropIdArray.
/// </summary>
public class Data_GameProps_Const {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int[] ReportPropIdArray;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int[] ; Name = ReportPropIdArray
    /// </summary>
    public Data_GameProps_Const(string[] dataStrs){
        // Needs at least 2 cells.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        ReportPropIdArray = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[1]);
    }
}
