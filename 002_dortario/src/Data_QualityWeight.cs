/*
 * Holds one weight per equipment quality tier, parsed from a config row in field order, and caches
 * their total. GetWeightSum computes the sum on its first call by passing every EquipQuality value
 * through GetWeightByQuality, so enum values with no mapped field count as zero. The parameterless
 * constructor leaves all weights at zero, which gives a sum of 0.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_QualityWeight
{
    public int Normal1Weight;
    public int Normal2Weight;
    public int Rare1Weight;
    public int Rare2Weight;
    public int Epic1Weight;
    public int Epic2Weight;
    public int Legendary1Weight;
    public int Legendary2Weight;
    public int Exotic1Weight;
    public int Exotic2Weight;
    public int Antiquity1Weight;
    public int Tale1Weight;
    public int Relic1Weight;

    /// <summary>
    /// Stays null until the first GetWeightSum call; weights changed after that call are not
    /// reflected in the cached sum.
    /// </summary>
    private int? weightSum = null;

    public Data_QualityWeight(String[] dataStrs)
    {
        int index = 0;
        Normal1Weight = dataStrs[index++].ParseInt();
        Normal2Weight = dataStrs[index++].ParseInt();
        Rare1Weight = dataStrs[index++].ParseInt();
        Rare2Weight = dataStrs[index++].ParseInt();
        Epic1Weight = dataStrs[index++].ParseInt();
        Epic2Weight = dataStrs[index++].ParseInt();
        Legendary1Weight = dataStrs[index++].ParseInt();
        Legendary2Weight = dataStrs[index++].ParseInt();
        Exotic1Weight = dataStrs[index++].ParseInt();
        Exotic2Weight = dataStrs[index++].ParseInt();
        Antiquity1Weight = dataStrs[index++].ParseInt();
        Tale1Weight = dataStrs[index++].ParseInt();
        Relic1Weight = dataStrs[index++].ParseInt();
    }

    public Data_QualityWeight() { }

    public int GetWeightSum()
    {
        if(!weightSum.HasValue)
        {
            InitWeightSum();
        }
        return weightSum.Value;
    }

    /// <summary>
    /// 如果部分品质无法获得，需要注意到
    /// </summary>
    private void InitWeightSum()
    {
        // For example, weights 60, 30 and 10 on three tiers and 0 everywhere else give a sum of
        // 100.
        int sum = 0;
        foreach(EquipQuality tmpQuality in Enum.GetValues(typeof(EquipQuality)))
        {
            int tmpWeight = this.GetWeightByQuality(tmpQuality);
            sum += tmpWeight;
        }
        weightSum = sum;
    }
}
