/*
 * Wraps text in rich-text color tags, built from a Color or from hex digits.
 */
using UnityEngine;

public static partial class StringExtension
{
    /// <summary>
    /// 兼容透明度
    /// </summary>
    public static string WithColor(this string str, Color color)
    {
       // ColorToHex gives RRGGBBAA, so the tag keeps the alpha.
       var hexColor =  ColorUtils.ColorToHex(color);
       return $"<color=#{hexColor}>{str}</color>";
    }
    public static string WithColor(this string str, string colorHex)
    {
        // Pass the digits without '#', since the tag adds it.
        return $"<color=#{colorHex}>{str}</color>";
    }
}
