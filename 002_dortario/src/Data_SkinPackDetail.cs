/*
 * Maps one skin pack row to an id, a SkinQuality and three strings for the box icon and spine
 * assets, from columns 0 to 4.
 */
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;

public class Data_SkinPackDetail
{
    public int SkinPackId;
    public SkinQuality Quality;
    public string BoxIcon;
    public string SkeletonAssetPath;
    public string SpineSkinName;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_SkinPackDetail(string[] dataStrs)
    {
        this.SkinPackId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // This is the same SkinQuality enum that the avatar and role rows parse.
        this.Quality = ConfigConvertExtend.ParseEnum<SkinQuality>(dataStrs[1]);
        this.BoxIcon = ConfigConvertExtend.ParseString(dataStrs[2]);
        this.SkeletonAssetPath = ConfigConvertExtend.ParseString(dataStrs[3]);
        this.SpineSkinName = ConfigConvertExtend.ParseString(dataStrs[4]);
    }
}
