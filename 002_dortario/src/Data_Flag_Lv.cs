/// <summary>
/// Flag level row giving the upgrade requirement at each level.
/// </summary>
public class Data_Flag_Lv {
    // Excel表中顺序   0
    public int Lv;
    // Excel表中顺序   1
    public int UpgradeNeedThread;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Lv
    /// Index = 1 ; Type = int ; Name = UpgradeNeedThread
    /// </summary>
    public Data_Flag_Lv(string[] dataStrs){
        // Needs at least 2 cells.
        Lv = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        UpgradeNeedThread = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
    }
}
