/// <summary>
/// Single constants row for the dungeons. The first cell is the row Id; the rest are per-dungeon
/// settings.
/// </summary>
public class Data_Dungeon_Const {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public int Dungeon1BossMonsterID;
    // Excel表中顺序   2
    public int Dungeon1TurnLimit;
    // Excel表中顺序   3
    public float Dungeon2BgRollSpeed;
    // Excel表中顺序   4
    public PropsIdEnum[] ArenaDispRewardProps;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = int ; Name = Dungeon1BossMonsterID
    /// Index = 2 ; Type = int ; Name = Dungeon1TurnLimit
    /// Index = 3 ; Type = float ; Name = Dungeon2BgRollSpeed
    /// Index = 4 ; Type = Enum(PropEnum)[] ; Name = ArenaDispRewardProps
    /// </summary>
    public Data_Dungeon_Const(string[] dataStrs){
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Dungeon1BossMonsterID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        Dungeon1TurnLimit = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        // The background roll speed is read as a float, unlike the other numeric cells in this
        // row, which are int.
        Dungeon2BgRollSpeed = Dortario.Framework.ConfigConvertExtend.ParseFloat(dataStrs[3]);
        // Parsed as an array of PropsIdEnum. Each element must match that enum.
        ArenaDispRewardProps = Dortario.Framework.ConfigConvertExtend.ParseEnumArray<PropsIdEnum>(dataStrs[4]);
    }
}
