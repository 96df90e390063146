/*
 * Sources for ArenaPlayerFightWin, numbered 0 to 4 and not matching ActivityIdEnum values.
 */
using Dortario;

public enum ArenaPlayerFightWinOpenSource
{
    [EnumName("竞技场")]
    Arena =0,
    [EnumName("活动场景")]
    AcitivityTerrain=1,
    [EnumName("冲刺活动")]
    SprintAct = 2,
    [EnumName("世界Boss")]
    WorldBoss=3,
    [EnumName("聖誕節")]
    Christmas = 4
}
