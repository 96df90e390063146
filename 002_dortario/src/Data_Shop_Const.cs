/*
 * Reads a shop constants row: an int id, an int seconds value and a float per-second diamond cost
 * from columns 0 to 2.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Shop_Const
{
    public int Id;
    /// <summary>
    /// 看广告加速时间增加数值，单位是秒
    /// </summary>
    public int ADSpeedUpSeconds;
    /// <summary>
    /// 店铺升级加速：每秒多少钻石
    /// </summary>
    public float DiamondCostPerSecondWhenUpgrade;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Shop_Const(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.ADSpeedUpSeconds = ConfigConvertExtend.ParseInt(dataStrs[1]);
        // A float, so per-second costs below one diamond can be expressed.
        this.DiamondCostPerSecondWhenUpgrade = ConfigConvertExtend.ParseFloat(dataStrs[2]);
    }
}
