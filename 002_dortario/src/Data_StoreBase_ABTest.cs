/*
 * Pairs an existing store product's payTag with a B-variant payTag and that variant's float price.
 * All three come from the first three columns of one row.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreBase_ABTest
{
    /// <summary>
    /// 原商品payTag
    /// </summary>
    public string payTag;

    /// <summary>
    /// 新商品payTag(IOS通过UnityProduct.buyID来判断是否为新商品)
    /// </summary>
    public string payTag_B;

    /// <summary>
    /// 新商品价格
    /// </summary>
    public float buyPrice_B;


    public Data_StoreBase_ABTest(string[] dataStrs)
    {
        payTag = ConfigConvertExtend.ParseString(dataStrs[0]);

        payTag_B = ConfigConvertExtend.ParseString(dataStrs[1]);

        buyPrice_B = ConfigConvertExtend.ParseFloat(dataStrs[2]);

    }
}
