/// <summary>
/// Flag row: display text, two icon paths and a gem unlock cost.
/// </summary>
public class Data_Flag {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public string Name;
    // Excel表中顺序   2
    public string Desc;
    // Excel表中顺序   3
    public string IconPath;
    // Excel表中顺序   4
    public string RectIconPath;
    // Excel表中顺序   5
    public int UnlockNeedGem;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = string ; Name = Name
    /// Index = 2 ; Type = string ; Name = Desc
    /// Index = 3 ; Type = string ; Name = IconPath
    /// Index = 4 ; Type = string ; Name = RectIconPath
    /// Index = 5 ; Type = int ; Name = UnlockNeedGem
    /// </summary>
    public Data_Flag(string[] dataStrs){
        // Needs at least 6 cells. The two icon paths are adjacent string cells, so swapping them
        // in the sheet would go unnoticed here.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        Desc = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[2]);
        IconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[3]);
        RectIconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[4]);
        UnlockNeedGem = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[5]);
    }
}
