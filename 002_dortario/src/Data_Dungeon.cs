using System;
using UnityEngine;

/// <summary>
/// One row of the dungeon sheet. The constructor reads cells by fixed index, so the field order
/// here must match the sheet's column order; moving or inserting a column shifts every later field.
/// </summary>
public class Data_Dungeon {
    // Excel表中顺序   0
    public int DungeonID;
    /// <summary> 0 - Battle.BattleType </summary>
    // Excel表中顺序   1
    public Dortario.Game.Battle.BattleType BattleType;
    /// <summary> 0 - SystemID </summary>
    // Excel表中顺序   2
    public Dortario.PB.SystemIDEnum DungeonSysID;
    // Excel表中顺序   3
    public bool IsDungeon;
    // Excel表中顺序   4
    public int TicketID;
    // Excel表中顺序   5
    public int NaturalUplimit;
    // Excel表中顺序   6
    public int DailyTicketRecoverUplimit;
    // Excel表中顺序   7
    public int DailyTicketRecoverCD;
    // Excel表中顺序   8
    public int DailyAdTimes;
    // Excel表中顺序   9
    public string EntranceBgPath;
    // Excel表中顺序   10
    public string IconPath;
    // Excel表中顺序   11
    public string ContentPath;
    // Excel表中顺序   12
    public string ContentDescription;
    /// <summary> 0 - AutoPlayTag </summary>
    // Excel表中顺序   13
    public AutoPlayTag BGM;
    // Excel表中顺序   14
    public string DungeonName;
    // Excel表中顺序   15
    public string DungeonDesc;
    /// <summary> 0 - PropEnum </summary>
    // Excel表中顺序   16
    public PropsIdEnum[] DispRewardProp;
    // Excel表中顺序   17
    public Color32 DispRewardBgColor;
    // Excel表中顺序   18
    public string EntranceInfoTitle;
    // Excel表中顺序   19
    public string EntranceInfoContent;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = DungeonID
    /// Index = 1 ; Type = Enum(Battle.BattleType) ; Name = DungeonType
    /// Index = 2 ; Type = Enum(SystemID) ; Name = DungeonSysID
    /// Index = 3 ; Type = bool ; Name = IsDungeon
    /// Index = 4 ; Type = int ; Name = TicketID
    /// Index = 5 ; Type = int ; Name = NaturalUplimit
    /// Index = 6 ; Type = int ; Name = DailyTicketRecoverUplimit
    /// Index = 7 ; Type = int ; Name = DailyTicketRecoverCD
    /// Index = 8 ; Type = int ; Name = DailyAdTimes
    /// Index = 9 ; Type = string ; Name = EntranceBgPath
    /// Index = 10 ; Type = string ; Name = IconPath
    /// Index = 11 ; Type = string ; Name = ContentPath
    /// Index = 12 ; Type = string ; Name = ContentDescription
    /// Index = 13 ; Type = AutoPlayTag ; Name = BGM
    /// Index = 14 ; Type = string ; Name = DungeonName
    /// Index = 15 ; Type = string ; Name = DungeonDesc
    /// Index = 16 ; Type = Enum(PropEnum)[] ; Name = RewardID
    /// Index = 17 ; Type = Color32 ; Name = DispRewardBgColor
    /// Index = 18 ; Type = string ; Name = EntranceInfoTitle
    /// Index = 19 ; Type = string ; Name = EntranceInfoContent
    /// </summary>
    public Data_Dungeon(string[] dataStrs){
        // dataStrs must hold at least 20 cells. A shorter row throws IndexOutOfRangeException at
        // the first missing index, before the object exists.
        DungeonID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Cell 1 is named DungeonType in the sheet but lands in BattleType. It is parsed as a
        // Battle.BattleType enum, so the cell text must match that enum.
        BattleType = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.Game.Battle.BattleType>(dataStrs[1]);
        DungeonSysID = Dortario.Framework.ConfigConvertExtend.ParseEnum<Dortario.PB.SystemIDEnum>(dataStrs[2]);
        IsDungeon = Dortario.Framework.ConfigConvertExtend.ParseBool(dataStrs[3]);
        TicketID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[4]);
        NaturalUplimit = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[5]);
        DailyTicketRecoverUplimit = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[6]);
        DailyTicketRecoverCD = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[7]);
        DailyAdTimes = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[8]);
        EntranceBgPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[9]);
        IconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[10]);
        ContentPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[11]);
        ContentDescription = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[12]);
        BGM = Dortario.Framework.ConfigConvertExtend.ParseEnum<AutoPlayTag>(dataStrs[13]);
        DungeonName = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[14]);
        DungeonDesc = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[15]);
        // Cell 16 is listed as RewardID in the sheet, but it fills DispRewardProp as an array of
        // PropsIdEnum values.
        DispRewardProp = Dortario.Framework.ConfigConvertExtend.ParseEnumArray<PropsIdEnum>(dataStrs[16]);
        // The cell text must be in whatever colour format ParseColor32 accepts.
        DispRewardBgColor = Dortario.Framework.ConfigConvertExtend.ParseColor32(dataStrs[17]);
        EntranceInfoTitle = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[18]);
        EntranceInfoContent = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[19]);
    }
}
