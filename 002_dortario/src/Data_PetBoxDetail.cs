using Dortario.Framework;
using UnityEngine;
using Dortario.PB;

/// <summary>
/// 宠物层 config
/// PetBox.xlsx
/// </summary>
public class Data_PetBoxDetail 
{
    /// <summary>
    /// 宠物盒子id
    /// </summary>
    public int PetBoxId;
    /// <summary>
    /// 随机宠物品质概率
    /// </summary>
    public EquipQuality[] Qualitys;
    /// <summary>
    /// 品质对应概率
    /// </summary>
    public int[] Probability;
    /// <summary>
    /// 品质对应数量
    /// </summary>
    public int[] PetNums;
    /// <summary>
    /// 发放金币道具
    /// </summary>
    public int[] RewardIds;
    /// <summary>
    /// 对应发送奖励数值，上端顺序一致
    /// </summary>
    public double[] RewardNums;
    /// <summary>
    /// 周挑战赛保底奖励 全服第1名
    /// </summary>
    public int[] RewardIds_WeeklyRank;
    /// <summary>
    /// 全服第1名对应发送奖励数值，上端顺序一致
    /// </summary>
    public double[] RewardNums_WeeklyRank;
    /// <summary>
    /// 模型缩放
    /// </summary>
    public Vector2 SpineScale;
    /// <summary>
    /// 宠物盒的icon
    /// </summary>
    public string BoxIcon;
    /// <summary>
    /// 模型Asset路径
    /// </summary>
    public string SkeletonAssetPath;
    /// <summary>
    /// 使用的皮肤名
    /// </summary>
    public string SpineSkinName;

    /// <summary>
    /// Constructor from data
    /// </summary>
    public Data_PetBoxDetail(string[] dataStrs)
    {
        // A pet box draws a quality by weight and then gives PetNums pets of that quality.
        PetBoxId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Qualitys, Probability and PetNums are parallel arrays and must have equal lengths.
        Qualitys = ConfigConvertExtend.ParseEnumArray<EquipQuality>(dataStrs[1]);
        Probability = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        PetNums = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        // RewardIds and RewardNums are parallel, as are the two WeeklyRank columns.
        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[5]);
        // Unlike OperationBox, where the same field is parsed as doubles, RewardIds_WeeklyRank is
        // an int array here.
        RewardIds_WeeklyRank = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
        RewardNums_WeeklyRank = ConfigConvertExtend.ParseDoubleArray(dataStrs[7]);
        SpineScale = ConfigConvertExtend.ParseVector2(dataStrs[8]);
        BoxIcon = ConfigConvertExtend.ParseString(dataStrs[9]);
        SkeletonAssetPath = ConfigConvertExtend.ParseString(dataStrs[10]);
        SpineSkinName = ConfigConvertExtend.ParseString(dataStrs[11]);
    }
}
