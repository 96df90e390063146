/*
 * Plain settings for automatic looting: a shovel cost per loot, how the quality and power filters
 * are combined, a minimum equipment quality, and a set of chosen battle attributes.
 */
using System;
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

public class AutoLootSettings
{
    public int ShovelCostEachLoot = 1;
    public AutoLooterSelectType QualityAndPowerSelectType = AutoLooterSelectType.Or;
    public EquipQuality MinimumEquipQuality = EquipQuality.Normal1;
    [ObsoleteAttribute("根据策划迭代，这个就是true")]
    public bool IsNeedHigherPowerEquip = true;
    public HashSet<BattleAttributeEnum> SelectedBattleAttributes = new HashSet<BattleAttributeEnum>();
}
