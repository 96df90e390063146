/*
 * Adds reward ID and count lists, a level range and an up-level list, all from columns 1 to 4, to
 * a StoreProductCfg product. The base constructor handles the row first.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreCombination_Sholve : StoreProductCfg
{

    public int[] RewardsId;

    public double[] RewardsCount;

    public int[] LevelRange;

    public int[] UpLevel;

    public Data_StoreCombination_Sholve(string[] dataStrs) : base(dataStrs)
    {

        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);

        LevelRange = ConfigConvertExtend.ParseIntArray(dataStrs[3]);

        UpLevel = ConfigConvertExtend.ParseIntArray(dataStrs[4]);

    }
}
