/*
 * A store product that carries only reward ID and double count lists from columns 1 and 2; column
 * 0 is not read here.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreCombination_Flag : StoreProductCfg
{

    public int[] RewardsId;

    public double[] RewardsCount;

    public Data_StoreCombination_Flag(string[] dataStrs):base(dataStrs)
    {
        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);
    }
}
