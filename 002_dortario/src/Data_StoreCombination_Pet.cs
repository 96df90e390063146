/*
 * Pet combination pack holding a reward ID list, a double count list and an integer value ratio.
 * These are read from columns 1 to 3 after the StoreProductCfg constructor runs on the row.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreCombination_Pet : StoreProductCfg
{

    public int[] RewardsId;

    public double[] RewardsCount;

    public int ValueRatio;


    public Data_StoreCombination_Pet(string[] dataStrs) : base(dataStrs)
    {
        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);

        ValueRatio = ConfigConvertExtend.ParseInt(dataStrs[3]);

    }
}
