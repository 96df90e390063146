/*
 * Holds what a blueprint box shows in the UI, read from fifteen columns. The quality, probability
 * and blueprint-count arrays describe blueprint drops. Two pairs of reward id and amount arrays,
 * one of them for the weekly rank, describe other rewards. Gear piece ids, counts and
 * probabilities describe piece drops. The last four columns give the Spine scale, the icon, the
 * skeleton asset path and the skin name.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 蓝图盲盒UI显示内容
/// </summary>
public class Data_BlueprintBoxDetail
{
    public int BlueprintBoxId;
    public EquipQuality[] Qualitys;
    public int[] Probability;
    public int[] BlueprintNums;
    public int[] RewardIds;
    public double[] RewardNums;
    public int[] RewardIds_WeeklyRank;
    public double[] RewardNums_WeeklyRank;
    public int[] GearPieceIDs;
    public int[] GearPieceNums;
    public int[] GearPieceProbability;


    /// <summary>
    /// Spine 动画播放的缩放比例 
    /// </summary>
    public Vector2 SpineScale;

    public string BoxIcon;
    public string SkeletonAssetPath;
    public string SpineSkinName;


    /// <summary>
    /// Each array is parsed on its own, so whether the arrays in a group have matching lengths
    /// depends only on the data.
    /// </summary>
    public Data_BlueprintBoxDetail(string[] dataStrs)
    {
        BlueprintBoxId = dataStrs[0].ParseInt();
        Qualitys = dataStrs[1].ParseEnumArray<EquipQuality>();
        Probability = dataStrs[2].ParseIntArray();
        BlueprintNums = dataStrs[3].ParseIntArray();
        RewardIds = dataStrs[4].ParseIntArray();
        RewardNums = dataStrs[5].ParseDoubleArray();
        RewardIds_WeeklyRank = dataStrs[6].ParseIntArray();
        RewardNums_WeeklyRank = dataStrs[7].ParseDoubleArray();
        GearPieceIDs = dataStrs[8].ParseIntArray();
        GearPieceNums = dataStrs[9].ParseIntArray();
        GearPieceProbability = dataStrs[10].ParseIntArray();
        SpineScale = dataStrs[11].ParseVector2();
        BoxIcon = dataStrs[12].ParseString();
        SkeletonAssetPath = dataStrs[13].ParseString();
        SpineSkinName = dataStrs[14].ParseString();
    }
}
