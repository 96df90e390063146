/*
 * Static string-to-number helpers that parse with the invariant culture unless another culture is
 * passed, so a dot decimal separator works whatever the device locale.
 */
using System.Globalization;

public static partial class StringExtension
{
    /// <summary>
    /// 将一个字符串转换为双精度浮点数
    /// </summary>
    /// <param name="str">要转换的字符串</param>
    /// <param name="info">格式信息，用于处理不同地区的数字格式，默认为null</param>
    /// <returns>转换后的双精度浮点数</returns>
    public static double StringConvertDouble(string str, CultureInfo info = null)
    {
        if (info == null)
        {
            // The default is the invariant culture, so "1.5" parses as 1.5 even where the system
            // culture uses a comma decimal separator.
            info = CultureInfo.InvariantCulture;
        }

        return double.Parse(str, info);
    }

    /// <summary>
    /// 将一个字符串转换为双精度浮点数，并支持指定数字格式
    /// </summary>
    /// <param name="str">要转换的字符串</param>
    /// <param name="styles">数字格式，用于指定字符串中的数字格式</param>
    /// <returns>转换后的双精度浮点数</returns>
    public static double StringConvertDouble(string str, NumberStyles styles)
    {
        // This overload passes no format provider, so the current culture's separators apply.
        return double.Parse(str, styles);
    }

    /// <summary>
    /// 将一个字符串转换为双精度浮点数
    /// </summary>
    /// <param name="str">要转换的字符串</param>
    /// <param name="result">转换后的双精度浮点数，如果转换失败则返回默认值0.0</param>
    /// <param name="info">格式信息，用于处理不同地区的数字格式，默认为null</param>
    /// <returns>如果转换成功则返回true，否则返回false</returns>
    public static bool StringTryConvertDouble(string str, out double result, CultureInfo info = null)
    {
        if (info == null)
        {
            info = CultureInfo.InvariantCulture;
        }

        // Returns false instead of throwing on bad input, and TryParse then sets result to 0.
        return double.TryParse(str, NumberStyles.Float | NumberStyles.AllowLeadingWhite |
            NumberStyles.AllowTrailingWhite, info, out result);
    }

    /// <summary>
    /// 将一个字符串转换为单精度浮点数
    /// </summary>
    /// <param name="str">要转换的字符串</param>
    /// <param name="info">格式信息，用于处理不同地区的数字格式，默认为null</param>
    /// <returns>转换后的单精度浮点数</returns>
    public static float StringConvertFloat(string str, CultureInfo info = null)
    {
        if (info == null)
        {
            info = CultureInfo.InvariantCulture;
        }

        // Uses the same culture default as the double version. Text that cannot be parsed throws
        // from float.Parse.
        return float.Parse(str, info);
    }
}
