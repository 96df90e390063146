/*
 * Extension methods that read per-quality weights from a Data_QualityWeight and roll a random
 * quality from them. GetWeightByQuality maps each quality to its field and returns 0 for anything
 * unmapped. GetProbabilityByQuality divides that weight by the cached total. Each public
 * GetRandomQuality overload converts its config to Data_QualityWeight and passes a filter, and the
 * private overload keeps only qualities that pass the filter before a weighted pick.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

public static class QualityWeightCfgExtend
{
    public static int GetWeightByQuality(this Data_QualityWeight cfg, EquipQuality quality)
    {
        switch (quality)
        {
            case EquipQuality.Normal1: return cfg.Normal1Weight;
            case EquipQuality.Normal2: return cfg.Normal2Weight;
            case EquipQuality.Rare1: return cfg.Rare1Weight;
            case EquipQuality.Rare2: return cfg.Rare2Weight;
            case EquipQuality.Epic1: return cfg.Epic1Weight;
            case EquipQuality.Epic2: return cfg.Epic2Weight;
            case EquipQuality.Legendary1: return cfg.Legendary1Weight;
            case EquipQuality.Legendary2: return cfg.Legendary2Weight;
            case EquipQuality.Exotic1: return cfg.Exotic1Weight;
            case EquipQuality.Exotic2: return cfg.Exotic2Weight;
            case EquipQuality.Antiquity1: return cfg.Antiquity1Weight;
            case EquipQuality.Tale1: return cfg.Tale1Weight;
            case EquipQuality.Relic1: return cfg.Relic1Weight;
            default: return 0;
        }
    }

    public static float GetProbabilityByQuality(this Data_QualityWeight cfg, EquipQuality quality)
    {
        int weight = cfg.GetWeightByQuality(quality);
        int sum = cfg.GetWeightSum();
        // Multiplying by 1.0f forces float division, so weight 25 with sum 200 gives 0.125; a sum
        // of 0 yields infinity or NaN rather than an exception.
        return weight * 1.0f / sum;
    }

    /// <summary>
    /// 根据配置中的权重，随机出装备品质
    /// </summary>
    public static EquipQuality GetRandomQuality(this Data_Loot_QualityWeight cfg)
    {
        // Candidates are filtered by BaseEquipCfgHelper.IsAnyEquipWithSpecificQuality rather than
        // by weight, so a candidate passed to the weighted pick can carry weight 0.
        return ((Data_QualityWeight)cfg).GetRandomQuality(BaseEquipCfgHelper.IsAnyEquipWithSpecificQuality);
    }
    /// <summary>
    /// 根据配置中的权重，随机出战术品质
    /// </summary>
    public static EquipQuality GetRandomQuality(this Data_Tactical_Chest cfg)
    {
        return ((Data_QualityWeight)cfg).GetRandomQuality(TacticalCfgHelper.IsAnyTacWithSpecificQuality);
    }
    /// <summary>
    /// 根据配置中的权重，随机出宠物品质
    /// </summary>
    public static EquipQuality GetRandomQuality(this Data_Pet_Chest cfg)
    {
        // Pets and blueprints filter by positive weight instead, so qualities weighted 0 never
        // enter the candidate list.
        return ((Data_QualityWeight)cfg).GetRandomQuality(quality => cfg.GetWeightByQuality(quality) > 0);
    }
    /// <summary>
    /// 图纸，随机出图纸品质
    /// </summary>
    public static EquipQuality GetRandomQuality(this Data_Blueprint_QualityWeight cfg)
    {
        return ((Data_QualityWeight)cfg).GetRandomQuality(quality => cfg.GetWeightByQuality(quality) > 0);
    }
    private static EquipQuality GetRandomQuality(this Data_QualityWeight cfg, Func<EquipQuality, bool> func)
    {
        var candidateQualities = new List<EquipQuality>();
        var candidateWeights = new List<int>();
        foreach (EquipQuality quality in Enum.GetValues(typeof(EquipQuality)))
        {
            if (func(quality))
            {
                candidateQualities.Add(quality);
                candidateWeights.Add(cfg.GetWeightByQuality(quality));
            }
        }

        // The index refers to the filtered lists, which stay aligned because each quality and its
        // weight are added together; with candidates Rare1 (weight 3) and Epic1 (weight 1), index
        // 0 maps back to Rare1 and index 1 to Epic1.
        var index = RandomUtils.GetRandomIndexOfWeights(candidateWeights.ToArray());
        return candidateQualities[index];
    }
}
