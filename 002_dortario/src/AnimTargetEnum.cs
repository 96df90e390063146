/*
 * Animation targets for obtained resources, valued in steps of ten million from 10,000,000 to
 * 60,000,000.
 */
using Dortario;

/// <summary>
/// 获取动画
/// </summary>
public enum AnimTargetEnum
{
    [EnumName("玩家经验")]
    PlayerExp       = 10_000_000,

    [EnumName("蓝图")]
    Blueprint       = 20_000_000,

    [EnumName("科技")]
    Tech            = 30_000_000,

    [EnumName("装备打造经验")]
    BuildGearExp    = 40_000_000,

    [EnumName("探索")]
    Explore         = 50_000_000,

    [EnumName("神之钻石")]
    DivineStone = 60_000_000,
}
