/*
 * Adds reward ID and double count lists and an integer value ratio, from columns 1 to 3, to the
 * StoreProductCfg base fields.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreCombination_NewPlayer : StoreProductCfg
{

    public int[] RewardsId;

    public double[] RewardsCount;

    public int ValueRatio;


    public Data_StoreCombination_NewPlayer(string[] dataStrs) : base(dataStrs)
    {
        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);

        ValueRatio = ConfigConvertExtend.ParseInt(dataStrs[3]);

    }
}
