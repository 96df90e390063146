/// <summary>
/// Gear row linking a gear ID to an equipment row, with an unlock rank and the allowed level and
/// quality ranges.
/// </summary>
public class Data_Gear {
    // Excel表中顺序   0
    public int GearId;
    // Excel表中顺序   1
    public int EquipId;
    // Excel表中顺序   2
    public int UnlockNeedShopRank;
    // Excel表中顺序   3
    public int[] LvRange;
    // Excel表中顺序   4
    public Dortario.PB.EquipQuality[] QualityRange;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = GearId
    /// Index = 1 ; Type = int ; Name = EquipId
    /// Index = 2 ; Type = int ; Name = UnlockNeedShopRank
    /// Index = 3 ; Type = int[] ; Name = LvRange
    /// Index = 4 ; Type = Enum(EquipQuality)[] ; Name = QualityRange
    /// </summary>
    public Data_Gear(string[] dataStrs){
        // Needs at least 5 cells.
        GearId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        EquipId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        UnlockNeedShopRank = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        // LvRange and QualityRange are stored as arrays. Any bounds or pairing in them are applied
        // by the caller.
        LvRange = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        QualityRange = Dortario.Framework.ConfigConvertExtend.ParseEnumArray<Dortario.PB.EquipQuality>(dataStrs[4]);
    }
}
