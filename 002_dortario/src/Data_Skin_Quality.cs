/*
 * Builds one skin-quality record from a row of configuration text. Each column is read by fixed
 * position and becomes the quality enum, an image path, or one of two Color32 tints for the head
 * frame and the character background.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_Skin_Quality {
    /// <summary>
    /// 品质
    /// </summary>
    public SkinQuality Quality;
    /// <summary>
    /// 图标
    /// </summary>
    public string IconPath;
    /// <summary>
    /// 头像框背景
    /// </summary>
    public string HeadBgPath;
    /// <summary>
    /// 头像框背景颜色
    /// </summary>
    public Color32 HeadBgColor;
    /// <summary>
    /// 人物背景
    /// </summary>
    public string RoleBgPath;
    /// <summary>
    /// 人物背景
    /// </summary>
    public string RoleBigBgPath;
    /// <summary>
    /// 人物背景图案颜色
    /// </summary>
    public Color32 RoleBgPatternColor;

	/// <summary>
	/// Reads columns 0 through 6 in order. A row with fewer than seven entries throws
	/// IndexOutOfRangeException before the object is built.
	/// </summary>
	public Data_Skin_Quality(string[] dataStrs)
    {
        Quality = ConfigConvertExtend.ParseEnum<SkinQuality>(dataStrs[0]);

        IconPath = ConfigConvertExtend.ParseString(dataStrs[1]);

        HeadBgPath = ConfigConvertExtend.ParseString(dataStrs[2]);

        HeadBgColor = ConfigConvertExtend.ParseColor32(dataStrs[3]);

        RoleBgPath = ConfigConvertExtend.ParseString(dataStrs[4]);

        RoleBigBgPath = ConfigConvertExtend.ParseString(dataStrs[5]);

        RoleBgPatternColor = ConfigConvertExtend.ParseColor32(dataStrs[6]);

    }
}
