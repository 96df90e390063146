/// <summary>
/// Description and quality for one affix type.
/// </summary>
public class Data_Gear_Affix {
    // Excel表中顺序   0
    public Dortario.PB.AffixType Affix;
    // Excel表中顺序   1
    public string Desc;
    // Excel表中顺序   2
    public Dortario.PB.EquipQuality Quality;
    /// <summary>
    /// Index = 0 ; Type = Enum(PB.AffixType) ; Name = Affix
    /// Index = 1 ; Type = string ; Name = Desc
    /// Index = 2 ; Type = Enum(PB.EquipQuality) ; Name = Quality
    /// </summary>
    public Data_Gear_Affix(string[] dataStrs){
        // Needs at least 3 cells.
        Affix = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.AffixType>(dataStrs[0]);
        Desc = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        Quality = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[2]);
    }
}
