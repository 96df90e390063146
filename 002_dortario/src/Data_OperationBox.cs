using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 全服排行的运营宝箱表 config
/// OperationBox.xlsx
/// </summary>
public class Data_OperationBox 
{
    /// <summary>
    /// 运营宝箱对应的模板 ID
    /// </summary>
    public int OperationBoxId;
    /// <summary>
    /// 随机获得职业Id
    /// </summary>
    public int[] ManagerIds;
    /// <summary>
    /// 随机职业概率
    /// </summary>
    public int[] ManagerProbability;
    /// <summary>
    /// 随机职业个数
    /// </summary>
    public float[] RareManagerNum;
    /// <summary>
    /// 2天后进入第二池的普通职业id
    /// </summary>
    public int[] EpicManagerIds;
    /// <summary>
    /// 2天后进入第二池的普通职业概率
    /// </summary>
    public int[] EpicManagerProbability;
    /// <summary>
    /// 2天后进入第二池的普通职业个数
    /// </summary>
    public float[] EpicRareManagerNum;
    /// <summary>
    /// 随机装备Id
    /// </summary>
    public int[] DeviceIds;
    /// <summary>
    /// 随机道具装备id
    /// </summary>
    public int[] PropDeviceIds;
    /// <summary>
    /// 随机装备概率
    /// </summary>
    public int[] DeviceProbability;
    /// <summary>
    /// 随机装备数量
    /// </summary>
    public float[] DeviceNum;
    /// <summary>
    /// 升级道具Id
    /// </summary>
    public int UpgradePropId;
    /// <summary>
    /// 道具升级区间
    /// </summary>
    public int[] UpgradeItemRange;
    /// <summary>
    /// 周挑战赛保底奖励 全服第1名
    /// </summary>
    public double[] RewardIds_WeeklyRank;
    /// <summary>
    /// 发放金币道具
    /// </summary>
    public int[] CoinPropIds;
    /// <summary>
    /// 发送奖励按照对应id顺序展示
    /// </summary>
    public int[] CoinNums;
    /// <summary>
    /// 模型缩放
    /// </summary>
    public Vector2 SpineScale;
    /// <summary>
    /// 运营宝箱表icon
    /// </summary>
    public string BoxIcon;
    /// <summary>
    /// 模型Asse路径
    /// </summary>
    public string SkeletonAssetPath;
    /// <summary>
    /// 使用皮肤
    /// </summary>
    public string SpineSkinName;

    /// <summary>
    /// Constructor from data
    /// </summary>
    public Data_OperationBox(string[] dataStrs)
    {
        // Column 0 is the template ID of the box; columns 1 to 19 hold its loot pools and display
        // data.
        OperationBoxId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Each pool is a set of parallel arrays, such as ManagerIds and ManagerProbability,
        // matched by index. Their lengths must agree, or index lookups go out of range.
        ManagerIds = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        ManagerProbability = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        // The count columns are float arrays, and how they are rounded is decided where they are
        // used.
        RareManagerNum = ConfigConvertExtend.ParseFloatArray(dataStrs[3]);
        // The Epic set is a second pool that mirrors the three columns before it.
        EpicManagerIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        EpicManagerProbability = ConfigConvertExtend.ParseIntArray(dataStrs[5]);
        EpicRareManagerNum = ConfigConvertExtend.ParseFloatArray(dataStrs[6]);
        // DeviceIds and PropDeviceIds are separate lists, but both are weighted by
        // DeviceProbability.
        DeviceIds = ConfigConvertExtend.ParseIntArray(dataStrs[7]);
        PropDeviceIds = ConfigConvertExtend.ParseIntArray(dataStrs[8]);
        DeviceProbability = ConfigConvertExtend.ParseIntArray(dataStrs[9]);
        DeviceNum = ConfigConvertExtend.ParseFloatArray(dataStrs[10]);
        UpgradePropId = ConfigConvertExtend.ParseInt(dataStrs[11]);
        // UpgradeItemRange is a two-number range for upgrade items, such as "5,10".
        UpgradeItemRange = ConfigConvertExtend.ParseIntArray(dataStrs[12]);
        // Parsed as doubles even though the field is named like an ID list.
        RewardIds_WeeklyRank = ConfigConvertExtend.ParseDoubleArray(dataStrs[13]);
        // CoinPropIds and CoinNums match up by index, and rewards are shown in CoinPropIds order.
        CoinPropIds = ConfigConvertExtend.ParseIntArray(dataStrs[14]);
        CoinNums = ConfigConvertExtend.ParseIntArray(dataStrs[15]);
        // A 2D Spine scale, with separate x and y values.
        SpineScale = ConfigConvertExtend.ParseVector2(dataStrs[16]);
        BoxIcon = ConfigConvertExtend.ParseString(dataStrs[17]);
        SkeletonAssetPath = ConfigConvertExtend.ParseString(dataStrs[18]);
        SpineSkinName = ConfigConvertExtend.ParseString(dataStrs[19]);
    }
}
