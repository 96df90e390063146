using System;

/// <summary>
/// One difficulty row of the normal dungeon: the bosses, a turn cap and the rewards. RewardIDs and
/// RewardNums come from separate cells and are paired by index.
/// </summary>
public class Data_Dungeon2 {
    // Excel表中顺序   0
    public int Difficulty;
    /// <summary> 0 - Boss ID </summary>
    // Excel表中顺序   1
    public int[] BOSSIDs;
    // Excel表中顺序   2
    public int MaxTurnLimit;
    /// <summary> 0 - Reward ID </summary>
    // Excel表中顺序   3
    public int[] RewardIDs;
    // Excel表中顺序   4
    public double[] RewardNums;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Difficulty
    /// Index = 1 ; Type = int[] ; Name = BOSSIDs
    /// Index = 2 ; Type = int ; Name = MaxTurnLimit
    /// Index = 3 ; Type = int[] ; Name = RewardIDs
    /// Index = 4 ; Type = double[] ; Name = RewardNums
    /// </summary>
    public Data_Dungeon2(string[] dataStrs){
        // Needs at least 5 cells. Cell 2 sits between the two arrays, so any column shift mixes
        // ints into the array parsers.
        Difficulty = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        BOSSIDs = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        MaxTurnLimit = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        // The reward IDs and counts are parsed separately, and nothing checks that their lengths
        // match.
        RewardIDs = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        RewardNums = Dortario.Framework.ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
    }
}
/// <summary>
/// Boss row for the normal dungeon. All parsing is done in Data_Battle_Boss, and this class adds no
/// fields of its own.
/// </summary>
public class Data_Dungeon2_Boss: Data_Battle_Boss {
    /// <summary>
    /// Index = 0 ; Type = int ; Name = MonsterID
    /// Index = 1 ; Type = Enum(MonsterType) ; Name = MonsterTypeEnum
    /// Index = 2 ; Type = double[] ; Name = AttrMonsterPreValue
    /// Index = 3 ; Type = double[] ; Name = AttrMonsterBase
    /// Index = 4 ; Type = double[] ; Name = AttrMonsterCorrection
    /// Index = 5 ; Type = int ; Name = MonsterResourcesID
    /// Index = 6 ; Type = Enum(SkillLogicTypeEnum) ; Name = CommonAttack
    /// Index = 7 ; Type = Enum(SkillLogicTypeEnum)[] ; Name = CateSkillID
    /// Index = 8 ; Type = AnimationType[] ; Name = CateSkillPerformID
    /// Index = 9 ; Type = Enum(SkillLogicTypeRandomEnum) ; Name = RandomCateSkillIDs
    /// Index = 10 ; Type = int[] ; Name = AdditionSkillID
    /// Index = 11 ; Type = bool ; Name = IsBiologicalBattleInitiative
    /// Index = 12 ; Type = int ; Name = ArenaTypeID
    /// </summary>
    public Data_Dungeon2_Boss(string[] dataStrs) : base(dataStrs){}
}
