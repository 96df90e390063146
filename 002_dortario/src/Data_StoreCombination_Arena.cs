/*
 * Adds reward ID and count lists and an integer price-ratio percentage to a StoreProductCfg
 * product. These are read from columns 1 to 3 after the base constructor has run on the same row.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreCombination_Arena : StoreProductCfg
{

    public int[] RewardsId;

    public double[] RewardsCount;

    /// <summary>
    /// 价格比例
    /// </summary>
    public int valuePercent;


    public Data_StoreCombination_Arena(string[] dataStrs) : base(dataStrs)
    {
        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[1]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[2]);

        valuePercent = ConfigConvertExtend.ParseInt(dataStrs[3]);

    }
}
