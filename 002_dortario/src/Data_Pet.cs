/*
 * Builds one pet entry from a row of string cells. The row sets its monster id, battle attributes,
 * unlock qualities, draw eligibility, attack probability and skill data.
 */
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 宠物层 config
/// Pet.xlsx
/// </summary>
public class Data_Pet
{
    public int Id;
    public int MonsterId;
    /// <summary>
    /// Attrs and UnlockNeedQualitys are enum arrays parsed from single cells. Their lengths are
    /// whatever the cells contain, and nothing here pairs them with each other.
    /// </summary>
    public BattleAttributeEnum[] Attrs;
    public EquipQuality[] UnlockNeedQualitys;
    public bool CanGetFromDraw;
    public int AttackProbability;
    public bool HasSkill;
    public int SkillType;
    public string SkillName;
    public int IntervalCountOfSkill;
    public string SkillDesc;
    public string SkillIconPath;

    public Data_Pet(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        MonsterId = ConfigConvertExtend.ParseInt(dataStrs[1]);
        Attrs = ConfigConvertExtend.ParseEnumArray<BattleAttributeEnum>(dataStrs[2]);
        UnlockNeedQualitys = ConfigConvertExtend.ParseEnumArray<EquipQuality>(dataStrs[3]);
        CanGetFromDraw = ConfigConvertExtend.ParseBool(dataStrs[4]);
        AttackProbability = ConfigConvertExtend.ParseInt(dataStrs[5]);
        // HasSkill is parsed independently of the skill fields after it. Skill type, name,
        // interval, description and icon are read for every row, whether or not HasSkill is true.
        HasSkill = ConfigConvertExtend.ParseBool(dataStrs[6]);
        SkillType = ConfigConvertExtend.ParseInt(dataStrs[7]);
        SkillName = ConfigConvertExtend.ParseString(dataStrs[8]);
        IntervalCountOfSkill = ConfigConvertExtend.ParseInt(dataStrs[9]);
        SkillDesc = ConfigConvertExtend.ParseString(dataStrs[10]);
        SkillIconPath = ConfigConvertExtend.ParseString(dataStrs[11]);
    }
}
