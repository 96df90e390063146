/*
 * Which page a number selection belongs to: loot 0, auto build 1.
 */
using Dortario;

public enum AutoNumItemEnum
{
    [EnumName("战利品页选择")]
    Loot = 0,

    [EnumName("自动打造页选择")]
    AutoBuild = 1,

}
