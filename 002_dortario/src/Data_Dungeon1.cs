/// <summary>
/// One row of the cycle dungeon HP bar sheet, keyed by HPBarID. HP and the two factors are read as
/// double.
/// </summary>
public class Data_Dungeon1 {
    // Excel表中顺序   0
    public int HPBarID;
    // Excel表中顺序   1
    public double HP;
    // Excel表中顺序   2
    public double FactorA;
    // Excel表中顺序   3
    public double FactorB;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = HPBarID
    /// Index = 1 ; Type = double ; Name = HP
    /// Index = 2 ; Type = double ; Name = factorA
    /// Index = 3 ; Type = double ; Name = factorB
    /// </summary>
    public Data_Dungeon1(string[] dataStrs){
        // Needs at least 4 cells. The cells are read strictly by index.
        HPBarID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        HP = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[1]);
        FactorA = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[2]);
        FactorB = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[3]);
    }
}
