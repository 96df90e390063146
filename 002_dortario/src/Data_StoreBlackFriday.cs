/*
 * Extends StoreProductCfg with a sale entry's skin ID, reward lists, purchase-limit count and
 * discount percentage.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreBlackFriday : StoreProductCfg
{
    public int SkinID;

    public int[] RewardsId;

    public double[] RewardsCount;

    public int LimitCount;

    /// <summary>
    /// 折扣数值 打85折：85
    /// </summary>
    public int Discount;


    /// <summary>
    /// The base constructor runs first on the same array. This body reads only columns 1 to 5, so
    /// column 0 is not read here.
    /// </summary>
    public Data_StoreBlackFriday(string[] dataStrs) : base(dataStrs)
    {
        SkinID = ConfigConvertExtend.ParseInt(dataStrs[1]);

        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[2]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);

        LimitCount= ConfigConvertExtend.ParseInt(dataStrs[4]);

        Discount = ConfigConvertExtend.ParseInt(dataStrs[5]);

    }
}
