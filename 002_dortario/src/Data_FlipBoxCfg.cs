/// <summary>
/// Flip box constants: the free box CD, the maximum video count and the daily limit.
/// </summary>
public class Data_FlipBoxCfg {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int FreeBoxCD;
    // Excel表中顺序   2
    public int MaxVideoCount;
    // Excel表中顺序   3
    public int DailyUplimit;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = FreeBoxCD
    /// Index = 2 ; Type = int ; Name = MaxVideoCount
    /// Index = 3 ; Type = int ; Name = DailyUplimit
    /// </summary>
    public Data_FlipBoxCfg(string[] dataStrs){
        // Needs at least 4 cells, all parsed as int.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        FreeBoxCD = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        MaxVideoCount = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        DailyUplimit = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
