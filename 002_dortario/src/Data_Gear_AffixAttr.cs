/// <summary>
/// Affix roll row: for one quality and affix, the bonus value and the draw weight.
/// </summary>
public class Data_Gear_AffixAttr {
    // Excel表中顺序   0
    public Dortario.PB.EquipQuality Quality;
    // Excel表中顺序   1
    public Dortario.PB.AffixType Affix;
    // Excel表中顺序   2
    public double Addition;
    // Excel表中顺序   3
    public int Weight;
    /// <summary>
    /// Index = 0 ; Type = Enum(PB.EquipQuality) ; Name = Quality
    /// Index = 1 ; Type = Enum(PB.AffixType) ; Name = Affix
    /// Index = 2 ; Type = double ; Name = Addition
    /// Index = 3 ; Type = int ; Name = Weight
    /// </summary>
    public Data_Gear_AffixAttr(string[] dataStrs){
        // Needs at least 4 cells. Quality comes first here, while the affix sheet puts Affix
        // first.
        Quality = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[0]);
        Affix = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.AffixType>(dataStrs[1]);
        Addition = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[2]);
        Weight = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
