/// <summary>
/// Flag rank row: the quality, the level cap and the upgrade cost at this rank.
/// </summary>
public class Data_Flag_Rank {
    // Excel表中顺序   0
    public int Rank;
    // Excel表中顺序   1
    public Dortario.PB.EquipQuality Quality;
    // Excel表中顺序   2
    public int MaxLvLimit;
    // Excel表中顺序   3
    public int UpgradeNeedGoldThread;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Rank
    /// Index = 1 ; Type = Enum(EquipQuality) ; Name = Quality
    /// Index = 2 ; Type = int ; Name = MaxLvLimit
    /// Index = 3 ; Type = int ; Name = UpgradeNeedGoldThread
    /// </summary>
    public Data_Flag_Rank(string[] dataStrs){
        // Needs at least 4 cells.
        Rank = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Quality = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[1]);
        MaxLvLimit = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        UpgradeNeedGoldThread = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
