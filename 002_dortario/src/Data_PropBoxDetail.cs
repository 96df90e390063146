/*
 * Reads one prop box row: an id, two int arrays for prop ids and counts, then three strings for
 * the icon and spine assets.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_PropBoxDetail
{
    public int PropBoxId;
    public int[] PropIds;
    public int[] PropNums;
    public string BoxIcon;
    public string SkeletonAssetPath;
    public string SpineSkinName;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_PropBoxDetail(string[] dataStrs)
    {
        this.PropBoxId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.PropIds = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        // PropIds and PropNums come from separate cells, so their lengths are not checked against
        // each other here.
        this.PropNums = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        this.BoxIcon = ConfigConvertExtend.ParseString(dataStrs[3]);
        this.SkeletonAssetPath = ConfigConvertExtend.ParseString(dataStrs[4]);
        this.SpineSkinName = ConfigConvertExtend.ParseString(dataStrs[5]);
    }
}
