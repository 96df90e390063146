/*
 * Pairs a system unlock id with the diamond cost of drawing a random blueprint; both are read as
 * integers from the first two columns.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 自动打造吃钻石表
/// </summary>
public class Data_AutoBuildCost
{
    /// <summary>
    /// 可打造品质内最大等级的系统解锁ID
    /// </summary>
    public int SystemUnlockID;
    /// <summary>
    /// 随机抽取蓝图的钻石消耗
    /// </summary>
    public int RandomBlueprintCost;

    public Data_AutoBuildCost(string[] dataStrs)
    {
        SystemUnlockID = dataStrs[0].ParseInt();
        RandomBlueprintCost = dataStrs[1].ParseInt();
    }
}
