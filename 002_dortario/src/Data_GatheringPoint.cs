/// <summary>
/// Gathering point row: the animation to play, the raw material and amount produced, the recovery
/// time, and the skins and prefab.
/// </summary>
public class Data_GatheringPoint {
    // Excel表中顺序   0
    public int GatheringPointId;
    // Excel表中顺序   1
    public CharacterAnim GatheringAnimationName;
    // Excel表中顺序   2
    public int RawmaterialId;
    // Excel表中顺序   3
    public int RawmaterialAmount;
    // Excel表中顺序   4
    public float RecoveryDuration;
    // Excel表中顺序   5
    public string[] SkinsBase;
    // Excel表中顺序   6
    public string PrefabPath;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = GatheringPointId
    /// Index = 1 ; Type = Enum(CharacterAnim) ; Name = GatheringAnimationName
    /// Index = 2 ; Type = int ; Name = RawmaterialId
    /// Index = 3 ; Type = int ; Name = RawmaterialAmount
    /// Index = 4 ; Type = float ; Name = RecoveryDuration
    /// Index = 5 ; Type = string[] ; Name = SkinsBase
    /// Index = 6 ; Type = string ; Name = PrefabPath
    /// </summary>
    public Data_GatheringPoint(string[] dataStrs){
        // Needs at least 7 cells.
        GatheringPointId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        // The animation cell is parsed as CharacterAnim, so it must match an enum value, not any
        // clip name.
        GatheringAnimationName = Dortario.Framework.ConfigConvertExtend.ParseEnum<CharacterAnim>(dataStrs[1]);
        RawmaterialId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        RawmaterialAmount = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
        // The recovery duration is a float, while the material amount in cell 3 is an int.
        RecoveryDuration = Dortario.Framework.ConfigConvertExtend.ParseFloat(dataStrs[4]);
        // The skins are parsed as a string array. An empty cell gives whatever ParseStringArray
        // returns for empty input.
        SkinsBase = Dortario.Framework.ConfigConvertExtend.ParseStringArray(dataStrs[5]);
        PrefabPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[6]);
    }
}
