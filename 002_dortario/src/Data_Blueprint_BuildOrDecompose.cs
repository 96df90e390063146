/*
 * One building rule for each equipment quality: the blueprint level needed, the required items as
 * parallel id and amount arrays, and an integer count of general blueprints.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 打造蓝图表（每一个品质对应一个规则）
/// </summary>
public class Data_Blueprint_BuildOrDecompose
{
    public EquipQuality Quality;
    /// <summary>
    /// 打造所需蓝图等级
    /// </summary>
    public int PrintLv;
    /// <summary>
    /// 图纸打造所需的道具
    /// </summary>
    public int[] BuildNeedPropIds;
    public double[] BuildNeedPropNums;
    /// <summary>
    /// 通用图纸
    /// </summary>
    public int RandomPrintNums;

    /// <summary>
    /// Column 0 is parsed as an EquipQuality enum, and columns 2 and 3 as an int array and a double
    /// array.
    /// </summary>
    public Data_Blueprint_BuildOrDecompose(string[] dataStrs)
    {
        Quality = dataStrs[0].ParseEnum<EquipQuality>();
        PrintLv = dataStrs[1].ParseInt();
        BuildNeedPropIds = dataStrs[2].ParseIntArray();
        BuildNeedPropNums = dataStrs[3].ParseDoubleArray();
        RandomPrintNums = dataStrs[4].ParseInt();
    }
}
