/*
 * Battle attribute ids: core stats 1 to 3, effect chances 11 to 17, their resistances 21 to 27,
 * and monster per-mille modifiers 101 and 102.
 */
using Dortario;

public enum BattleAttributeEnum
{
    [EnumName("生命")]
    HP = 1,
    [EnumName("攻击")]
    ATK = 2,
    [EnumName("速度")]
    SPEED =3,
    [EnumName("眩晕")]
    STUN = 11,
    [EnumName("极速")]
    DODGE = 12,
    [EnumName("连击")]
    COMBO= 13,
    [EnumName("复苏")]
    REGEN= 14,
    [EnumName("吸血")]
    STEAL= 15,
    [EnumName("暴击")]
    CRIT= 16,
    [EnumName("中毒")]
    POISON= 17,
    [EnumName("怪物血量千分比")]
    HP_Percentage = 101,
    [EnumName("怪物攻击千分比")]
    ATK_Percentage = 102,
    /// <summary>
    /// Each resistance is its effect plus 10, e.g. STUN 11 and ANTI_STUN 21.
    /// </summary>
    [EnumName("抗眩晕")]
    ANTI_STUN = 21,
    [EnumName("抗极速")]
    ANTI_DODGE = 22,
    [EnumName("抗连击")]
    ANTI_COMBO = 23,
    [EnumName("抗复苏")]
    ANTI_REGEN = 24,
    [EnumName("抗吸血")]
    ANTI_STEAL = 25,
    [EnumName("抗暴击")]
    ANTI_CRIT = 26,
    [EnumName("抗中毒")]
    ANTI_POISON = 27,
    /// <summary>
    /// Unlabeled, it follows ANTI_POISON and so equals 28.
    /// </summary>
    BuffReceiveRate,
}
