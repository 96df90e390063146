/*
 * Character animation ids grouped by tens: base states 0 to 6, gathering 10 and 11, attacks 20 to
 * 23, crafting 30 to 35, emotion 40, help 50, and event-specific walks and attacks at 101 to 103
 * and 201 to 204.
 */
using System;
using Dortario;

public enum CharacterAnim
{
    [EnumName("待机")]
    Idle                = 0,

    [EnumName("行走")]
    Walk                = 1,

    [EnumName("摆伸行走")]
    Walk_HandsUp        = 2,

    [EnumName("受击")]
    Hit                 = 3,

    [EnumName("死亡")]
    Die                 = 4,

    [EnumName("偷懒")]
    Lazy                = 5,

    [EnumName("妖灵待机")]
    Idle_Yunying        = 6,

    /// <summary>
    /// Gathering clips use 10 and 11; values 7 to 9 have no members.
    /// </summary>
    [EnumName("采集石头")]
    Action_Stone        = 10,
    [EnumName("采集木头")]
    Action_Wood         = 11,

    [EnumName("战斗-木棍")]
    Attack_Bar          = 20,

    [EnumName("战斗-弓")]
    Attack_Bow          = 21,

    [EnumName("战斗-剑")]
    Attack_Sword        = 22,

    [EnumName("战斗-矛")]
    Attack_Lance        = 23,

    [EnumName("制作-工作台")]
    Make_Bar            = 30,

    [EnumName("制作-弓")]
    Make_Bow            = 31,

    [EnumName("制作-头盔")]
    Make_Helmet         = 32,

    [EnumName("制作-套装")]
    Make_Suit           = 33,

    [EnumName("制作-剑")]
    Make_Sword          = 34,

    [EnumName("制作-炉子")]
    Make_Forge          = 35,

    [EnumName("开心")]
    Emotion_Happy       = 40,

    [EnumName("帮助")]
    Help                = 50,

    /// <summary>
    /// Act8 walk clips start at 101 and attack clips at 201, so the hundreds digit separates the
    /// two.
    /// </summary>
    [EnumName("行走-机械天空")]
    Act8_Walk_Sky       = 101,
    [EnumName("行走-雷神")]
    Act8_Walk_Thor      = 102,
    [EnumName("行走-绿巨人")]
    Act8_Walk_Hulk      = 103,

    [EnumName("攻击-队长")]
    Act8_Attack_Cap     = 201,
    [EnumName("攻击-绿巨人")]
    Act8_Attack_Hulk    = 202,
    [EnumName("攻击-钢铁侠")]
    Act8_Attack_Ironman = 203,
    [EnumName("攻击-雷神")]
    Act8_Attack_Thor    = 204,
}
