using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Base store product row. Its payTag is the key that product config rows refer to.
/// </summary>
public class Data_StoreBase
{
    /// <summary>
    /// 商品记录，不同平台的购买记录不能通用，例如：ios的6元礼包 在Android平台为 A_StarterPack_6
    /// </summary>
    public string payTag;

    /// <summary>
    /// iOS平台特殊的payTag（部分IOS包的支付ID，需要和安卓不同）
    /// </summary>
    public string iosPayTag;

    /// <summary>
    /// 商品标题
    /// </summary>
    public string title;

    /// <summary>
    /// 商品描述
    /// </summary>
    public string desc;

    /// <summary>
    /// 所属子页
    /// </summary>
    public StoreSubPageEnum SubPageBelongs;

    /// <summary>
    /// 商品类型 特效在全局表 StoreProductEffectPackage
    /// </summary>
    public ProductType productType;

    /// <summary>
    /// 价格取值公式类型
    /// </summary>
    public StorePriceEnum PriceType;
 
    /// <summary>
    /// 购买价格
    /// </summary>
    public float buyPrice;

    /// <summary>
    /// 事件埋点关键字
    /// </summary>
    public string iosEventKey;

    /// <summary>
    /// 渠道支付赠送钻石数量
    /// </summary>
    public int ChannelPayAwardDiamonds;


    /// <summary>
    /// Needs ten columns. Index 0 is payTag, and derived StoreProductCfg tables also start with
    /// payTag at index 0.
    /// </summary>
    public Data_StoreBase(string[] dataStrs)
    {
        payTag = ConfigConvertExtend.ParseString(dataStrs[0]);

        // A separate ID for iOS builds whose store ID differs from the Android one.
        iosPayTag = ConfigConvertExtend.ParseString(dataStrs[1]);

        title = ConfigConvertExtend.ParseString(dataStrs[2]);

        desc = ConfigConvertExtend.ParseString(dataStrs[3]);

        SubPageBelongs = ConfigConvertExtend.ParseEnum<StoreSubPageEnum>(dataStrs[4]);

        // Parsed into Unity IAP's ProductType enum, so the text must match one of its names or
        // values.
        productType = ConfigConvertExtend.ParseEnum<ProductType>(dataStrs[5]);

        // Chooses the formula used to compute the price; buyPrice is the input to that formula.
        PriceType = ConfigConvertExtend.ParseEnum<StorePriceEnum>(dataStrs[6]);

        buyPrice = ConfigConvertExtend.ParseFloat(dataStrs[7]);

        iosEventKey = ConfigConvertExtend.ParseString(dataStrs[8]);

        // Extra diamonds given when paying through a channel.
        ChannelPayAwardDiamonds = ConfigConvertExtend.ParseInt(dataStrs[9]);
    }
}
