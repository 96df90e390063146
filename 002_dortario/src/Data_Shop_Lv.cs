using UnityEngine;
using Dortario.Framework;

/// <summary>
/// Shop level row.
/// </summary>
public class Data_Shop_Lv
{
    /// <summary>
    /// 店铺等级
    /// </summary>
    public int Lv;
    /// <summary>
    /// 店铺名字
    /// </summary>
    public string Name;
    /// <summary>
    /// 升级：需要经验
    /// </summary>
    public long UpgradeNeedExp;
    /// <summary>
    /// 升级：需要神石
    /// </summary>
    public long UpgradeNeedDivineStone;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Shop_Lv(string[] dataStrs)
    {
        this.Lv = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[1]);
        // Long, so large requirements fit.
        this.UpgradeNeedExp = ConfigConvertExtend.ParseLong(dataStrs[2]);
        // Divine stone needed for the upgrade, also long.
        this.UpgradeNeedDivineStone = ConfigConvertExtend.ParseLong(dataStrs[3]);
    }
}
