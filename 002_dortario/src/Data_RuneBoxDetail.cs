/*
 * Builds one rune box row from twelve columns: a box id, three arrays for qualities, probabilities
 * and rune counts, two reward id and amount pairs, a Vector2 spine scale and three asset strings.
 */
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

public class Data_RuneBoxDetail
{
    public int RuneBoxId;
    public EquipQuality[] Qualitys;
    public int[] Probability;
    public int[] RuneNums;
    public int[] RewardIds;
    public double[] RewardNums;
    /// <summary>
    /// 周排行榜领取奖励
    /// </summary>
    public int[] RewardIds_WeeklyRank;
    public double[] RewardNums_WeeklyRank;
    public Vector2 SpineScale;
    public string BoxIcon;
    public string SkeletonAssetPath;
    public string SpineSkinName;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_RuneBoxDetail(string[] dataStrs)
    {
        this.RuneBoxId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Qualitys, Probability and RuneNums come from three separate cells; this constructor
        // never checks that their lengths agree.
        this.Qualitys = ConfigConvertExtend.ParseEnumArray<EquipQuality>(dataStrs[1]);
        this.Probability = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        this.RuneNums = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        this.RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        this.RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[5]);
        // The weekly rank pair is read the same way as the regular reward pair in columns 4 and 5.
        this.RewardIds_WeeklyRank = ConfigConvertExtend.ParseIntArray(dataStrs[6]);
        this.RewardNums_WeeklyRank = ConfigConvertExtend.ParseDoubleArray(dataStrs[7]);
        this.SpineScale = ConfigConvertExtend.ParseVector2(dataStrs[8]);
        this.BoxIcon = ConfigConvertExtend.ParseString(dataStrs[9]);
        this.SkeletonAssetPath = ConfigConvertExtend.ParseString(dataStrs[10]);
        // Index 11 is the highest read, so every rune box row needs twelve entries.
        this.SpineSkinName = ConfigConvertExtend.ParseString(dataStrs[11]);
    }
}
