using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 主线关卡挂机收益
/// </summary>
public class Data_AFK_BattleIncome
{
    /// <summary>
    /// 章节id
    /// </summary>
    public int ChapterId;
    /// <summary>
    /// 关卡
    /// </summary>
    public int Lv;
    /// <summary>
    /// 资源id
    /// </summary>
    public int[] PropIds;
    /// <summary>
    /// 资源数量
    /// </summary>
    public double[] PropNums;
    /// <summary>
    /// 可掉落品质
    /// </summary>
    public EquipQuality[] Qualitys;
    /// <summary>
    /// 掉落概率
    /// </summary>
    public int[] BlueprintProbability;
    /// <summary>
    /// 掉落图纸数量
    /// </summary>
    public double[] BlueprintNums;
    /// <summary>
    /// 随机掉落的道具资源id
    /// </summary>
    public int[] RandomPropIds;
    /// <summary>
    /// 随机掉落的道具资源数量（道具概率控制））
    /// </summary>
    public int[] PropsProbability;
    /// <summary>
    /// 随机掉落的道具资源数量
    /// </summary>
    public double[] RandomPropNums;

    /// <summary>
    /// Each constructor reads one row whose cells sit in a fixed column order, so inserting or
    /// reordering a column in the table means changing every index below.
    /// </summary>
    public Data_AFK_BattleIncome(string[] dataStrs)
    {
        // Columns 0 and 1 together give the chapter and stage this income row belongs to.
        ChapterId = dataStrs[0].ParseInt();
        Lv = dataStrs[1].ParseInt();
        PropIds = dataStrs[2].ParseIntArray();
        // PropNums is read from the column after PropIds, so the two arrays are meant to line up
        // entry for entry with the same length.
        PropNums = dataStrs[3].ParseDoubleArray();
        Qualitys = dataStrs[4].ParseEnumArray<EquipQuality>();
        // The probability, count and quality arrays are read from neighbouring columns and are
        // meant to line up index by index.
        BlueprintProbability = dataStrs[5].ParseIntArray();
        BlueprintNums = dataStrs[6].ParseDoubleArray();
        RandomPropIds = dataStrs[7].ParseIntArray();
        // PropsProbability and RandomPropNums are read as separate arrays and are meant to line up
        // with RandomPropIds by index.
        PropsProbability = dataStrs[8].ParseIntArray();
        RandomPropNums = dataStrs[9].ParseDoubleArray();
    }
}
