/*
 * Plain holder for the auto-build options read through AutoBuildGear, with their starting values.
 */
using Dortario.PB;

public class AutoBuildGearSettings
{
    // 每次打造消耗多少热卖图
    public int BlueprintCostEachBuild = 1;
    // 神器最低品质
    public EquipQuality MinimumGearQuality = EquipQuality.Normal1;
    // 是否需要收入加成更高的神器情况
    public bool IsNeedHigherIncome = true;
}
