/*
 * Activity ids 1 to 16, one per event or mode, each with a Chinese display name.
 */
using Dortario;

public enum ActivityIdEnum
{
    [EnumName("竞技场")]
    Arena = 1,

    [EnumName("活动场景")]
    ActivityTerrain = 2,

    /// <summary>
    /// The sprint activity uses two ids, 3 for its active part and 4 for its ranking.
    /// </summary>
    [EnumName("冲刺活动")]
    SprintAct_Active = 3,

    [EnumName("冲刺排行榜")]
    SprintAct_Rank = 4,

    [EnumName("万圣节")]
    Hallowmas = 5,

    [EnumName("活动战令")]
    ActivityPass = 6,

    [EnumName("感恩节")]
    Thanksgiving = 7,

    [EnumName("黑色星期五")]
    BlackFriday = 8,

    [EnumName("圣诞节")]
    Christmas = 9,

    [EnumName("世界Boss")]
    WorldBoss = 10,

    [EnumName("累充活动")]
    CumulativePay = 11,

    [EnumName("新年活动")]
    NewYear = 12,

    [EnumName("情人节")]
    ValentinesDay = 13,

    [EnumName("生日节")]
    BirthdayOne = 14,

    [EnumName("复活节")]
    Easter = 15,

    [EnumName("母亲节")]
    MothersDay = 16,
}
