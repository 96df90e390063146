/*
 * Builds one player avatar record from an eight-column row, turning column 1 into a SkinQuality,
 * columns 2 to 6 into strings and column 7 into a bool.
 */
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using Dortario.PB;

public class Data_Player_Avatar
{
    public int Id;
    /// <summary>
    /// Parsed with ParseEnum into SkinQuality, the same enum that the role and skin pack rows use.
    /// </summary>
    public SkinQuality Quality;
    public string Name;
    /// <summary>
    /// 立绘
    /// </summary>
    public string AvatarPath;
    /// <summary>
    /// 来源说明
    /// </summary>
    public string SourceIntroduction;
    /// <summary>  
    /// spine路径
    /// </summary>  
    public string SpinePath;
    /// <summary>
    /// 动作名
    /// </summary>
    public string AnimName;
    /// <summary>
    /// 是否显示流光
    /// </summary>
    public bool IsShowStreamLight;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Player_Avatar(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Quality = ConfigConvertExtend.ParseEnum<SkinQuality>(dataStrs[1]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[2]);
        this.AvatarPath = ConfigConvertExtend.ParseString(dataStrs[3]);
        this.SourceIntroduction = ConfigConvertExtend.ParseString(dataStrs[4]);
        this.SpinePath = ConfigConvertExtend.ParseString(dataStrs[5]);
        this.AnimName = ConfigConvertExtend.ParseString(dataStrs[6]);
        // Column 7 is the last one read, so each avatar row needs at least eight entries.
        this.IsShowStreamLight = ConfigConvertExtend.ParseBool(dataStrs[7]);
    }
}
