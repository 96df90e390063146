using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 蓝图等级相关参数
/// </summary>
public class Data_Blueprint_GearLv
{
    /// <summary>
    /// 蓝图等级和抽卡表等级的偏移，抽卡等级 = 蓝图等级 + 偏移量
    /// </summary>
    public int OffsetBetweenGearLvAndShopLv;
    /// <summary>
    /// 购买通用蓝图时随机等级权重
    /// </summary>
    public int Weight_Random;
    /// <summary>
    /// 购买指定部位蓝图时随机等级权重
    /// </summary>
    public int Weight_Dir;

    /// <summary>
    /// Shop level = blueprint level + OffsetBetweenGearLvAndShopLv; for example, level 5 with an
    /// offset of 2 gives level 7.
    /// </summary>
    public Data_Blueprint_GearLv(string[] dataStrs)
    {
        OffsetBetweenGearLvAndShopLv = dataStrs[0].ParseInt();
        Weight_Random = dataStrs[1].ParseInt();
        Weight_Dir = dataStrs[2].ParseInt();
    }
}
