/// <summary>
/// Flag stats for one Id at one level. HP and ATK are doubles.
/// </summary>
public class Data_Flag_LvAttr {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int Lv;
    // Excel表中顺序   2
    public double HP;
    // Excel表中顺序   3
    public double ATK;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = Lv
    /// Index = 2 ; Type = double ; Name = HP
    /// Index = 3 ; Type = double ; Name = ATK
    /// </summary>
    public Data_Flag_LvAttr(string[] dataStrs){
        // Needs at least 4 cells. Id and Lv together pick out the row.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Lv = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        HP = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[2]);
        ATK = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[3]);
    }
}
