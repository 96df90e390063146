/// <summary>
/// Gear stats for one quality and level: an income bonus range and the decompose output.
/// </summary>
public class Data_Gear_Attr {
    // Excel表中顺序   0
    public Dortario.PB.EquipQuality Quality;
    // Excel表中顺序   1
    public int GearLv;
    // Excel表中顺序   2
    public float[] IncomeAdditionPercentRange;
    // Excel表中顺序   3
    public int[] DecomposeGetPropIds;
    // Excel表中顺序   4
    public double[] DecomposeGetPropNums;
    /// <summary>
    /// Index = 0 ; Type = Enum(EquipQuality) ; Name = Quality
    /// Index = 1 ; Type = int ; Name = GearLv
    /// Index = 2 ; Type = float[] ; Name = IncomeAdditionPercentRange
    /// Index = 3 ; Type = int[] ; Name = DecomposeGetPropIds
    /// Index = 4 ; Type = double[] ; Name = DecomposeGetPropNums
    /// </summary>
    public Data_Gear_Attr(string[] dataStrs){
        // Needs at least 5 cells.
        Quality = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.EquipQuality>(dataStrs[0]);
        GearLv = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        // The income range is parsed as float[], unlike the double[] used for counts elsewhere.
        IncomeAdditionPercentRange = Dortario.Framework.ConfigConvertExtend.ParseFloatArray(dataStrs[2]);
        // Decompose IDs and counts are separate cells matched by index, and their lengths are not
        // checked here.
        DecomposeGetPropIds = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        DecomposeGetPropNums = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
    }
}
