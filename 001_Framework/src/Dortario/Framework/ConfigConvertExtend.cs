/*
 * Converts configuration-table cell text into values and back, as a set of string extension
 * methods. The Parse methods turn a cell into an int, float, vector, color, enum or date, or into
 * a one- or two-dimensional array of these. The CfgToString overloads write the text those parsers
 * read back. Items in an array are split on commas and rows on braces, so each nested parser works
 * on a piece the outer one has cut out: ParseIntArray2D calls ParseIntArray for each row, and
 * ParseIntArray calls ParseInt for each item. Malformed numbers, vectors and dates are logged
 * through Debug.LogError and become zero or default values instead of throwing. The literal "null"
 * marks an empty string or array, and two StringBuilders and one DateTimeFormatInfo are static and
 * shared across calls.
 */
using System;
using UnityEngine;
using System.Text;
using System.Globalization;

namespace Dortario.Framework
{
    /// <summary>
    /// 表格转换器
    /// </summary>
    public static class ConfigConvertExtend
    {
        /// <summary>
        /// Separates the items inside one array cell, as in "1,2,3". Vectors and colors use spaces
        /// inside their own text, so they can sit in a comma list such as "(1 2),(3 4)" without
        /// being cut apart.
        /// </summary>
        public static readonly char[] ArraySeparator = { ',' };
        /// <summary>
        /// Either brace ends a row of a two-dimensional cell. CombineArray2D writes both characters
        /// between rows, so the rows [1,2] and [3] become "1,2{}3".
        /// </summary>
        public static readonly char[] Array2DSeparator = { '{', '}' };

        /// <summary>
        /// Regex text that matches a closing brace, then one or more whitespace or comma
        /// characters, then an opening brace, such as the "} , {" in "{1,2} , {3}".
        /// </summary>
        public static readonly string Array2DPattern = string.Format("{0}[\\s,]+{1}", Array2DSeparator[1], Array2DSeparator[0]);
        /// <summary>
        /// Replacement "}{" for that pattern. It leaves the braces next to each other, so no
        /// segment made only of commas is left between two rows.
        /// </summary>
        public static readonly string Array2DReplacement = string.Format("{0}{1}", Array2DSeparator[1], Array2DSeparator[0]);

        /// <summary>
        /// A vector or color cell is split on spaces and on both parentheses. So "(1.5 2)" and "1.5
        /// 2" both give the parts "1.5" and "2".
        /// </summary>
        public static readonly char[] VectorSeparator = { ' ', '(', ')' };
        /// <summary>
        /// Cell text that stands for an absent value. ParseString turns it into "", the array
        /// parsers turn it into empty arrays, and the array writers emit it for null.
        /// </summary>
        public static readonly string Empty = "null";

        /// <summary>
        /// Builders reused by CombineArray and CombineArray2D. Each is cleared at the start of a
        /// call, so the returned string is the only result that lasts past the call.
        /// </summary>
        static StringBuilder arraySbr = new StringBuilder();
        static StringBuilder array2DSbr = new StringBuilder();

        /// <summary>
        /// 分组数组数据
        /// </summary>
        public static string[] SplitArray(string str)
        {
            // RemoveEmptyEntries drops empty segments, so "1,,2" gives two items and "" gives
            // none. Spaces around an item are kept and left to the item parser.
            return str.Split(ConfigConvertExtend.ArraySeparator, StringSplitOptions.RemoveEmptyEntries);//分割数组默认拆分后去除空格
        }
        /// <summary>
        /// 合并数组数据
        /// </summary>
        public static string CombineArray(string[] strs)
        {
            arraySbr.Clear();
            // The count is read once into j so the loop can tell which index is the last one.
            for (int i = 0, j = strs.Length; i < j; i++)
            {
                arraySbr.Append(strs[i]);
                // A separator goes only between items, so {"1","2","3"} becomes "1,2,3" and an
                // empty input array gives "".
                if (i != j - 1)
                    arraySbr.Append(Dortario.Framework.ConfigConvertExtend.ArraySeparator);
            }
            return arraySbr.ToString();
        }


        /// <summary>
        /// 分组二维数组数据
        /// </summary>
        public static string[] SplitArray2D(string str)
        {
            // Splits on both braces, so "{1,2}{3}" gives "1,2" and "3"; the empty pieces at the
            // ends and between "}{" are dropped. Text with no braces comes back as a single row.
            return str.Split(ConfigConvertExtend.Array2DSeparator, StringSplitOptions.RemoveEmptyEntries);//分割数组默认拆分后去除空格
        }
        /// <summary>
        /// 合并二维数组数据
        /// </summary>
        public static string CombineArray2D(string[] strs)
        {
            array2DSbr.Clear();
            for (int i = 0, j = strs.Length; i < j; i++)
            {
                array2DSbr.Append(strs[i]);
                // Append(char[]) writes both braces, so rows are separated by "{}", which
                // SplitArray2D reads as a row break.
                if (i != j - 1)
                    array2DSbr.Append(Dortario.Framework.ConfigConvertExtend.Array2DSeparator);
            }
            return array2DSbr.ToString();
        }


        #region string >>> Data

        public static int ParseInt(this string str)
        {
            int val;
            // int.TryParse leaves val at 0 on failure, so text such as "abc" or an overflowing
            // "99999999999" is logged and gives 0.
            if (!int.TryParse(str, out val))
                Debug.LogError("Error :ConfigConvertExtend parse int from " + str + " ");
            return val;
        }
        public static long ParseLong(this string str)
        {
            long val;
            // As with ParseInt, a failed parse is logged and gives 0.
            if (!long.TryParse(str, out val))
                Debug.LogError("Error :ConfigConvertExtend parse long from " + str + " ");
            return val;
        }
        public static float ParseFloat(this string str)
        {
            float val;
            // Reads with the current culture's number format, unlike ParseDouble, and gives 0
            // after logging on failure.
            if (!float.TryParse(str, out val))
                Debug.LogError("Error :ConfigConvertExtend parse float from " + str + " ");
            return val;
        }
        public static double ParseDouble(this string str)
        {
            double val;
            // NumberStyles.Float with the invariant culture accepts forms like "-1.5e3" and always
            // uses '.' as the decimal point, the same form CfgToString(double) writes.
            if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                Debug.LogError("Error :ConfigConvertExtend parse double from " + str + " ");
            return val;
        }
        public static bool ParseBool(this string str)
        {
            bool val;
            // bool.TryParse accepts "true" or "false" in any letter case, so "True" works, while
            // "1" or "yes" is logged and gives false.
            if (!bool.TryParse(str, out val))
                Debug.LogError("Error :ConfigConvertExtend parse bool from " + str + " ");
            return val;
        }
        public static string ParseString(this string str)
        {
            // Only the exact text "null" becomes the empty string; any other text, including "",
            // is returned unchanged.
            if (ConfigConvertExtend.Empty == str)
                return "";
            return str;
        }

        //DateTime 格式对应关系（cfgTool和IOS客户端配置）
        static DateTimeFormatInfo dtFormat = new DateTimeFormatInfo();
        public static DateTime ParseDateTime(this string str)
        {
            // The pattern is set on the shared format object on every call, before the parse.
            dtFormat.ShortDatePattern = "yyyy.MM.dd hh:mm:ss";
            DateTime val = new DateTime();
            try
            {
                // Convert.ToDateTime throws on unreadable text. The catch logs it and returns val,
                // which still holds default(DateTime), that is DateTime.MinValue.
                val = Convert.ToDateTime(str, dtFormat);
            }
            catch
            {
                Debug.LogError("Error :ConfigConvertExtend parse DateTime from " + str + " ");
            }
            return val;
        }
        public static Vector2 ParseVector2(this string str)
        {
            string[] strs = str.Split(ConfigConvertExtend.VectorSeparator, StringSplitOptions.RemoveEmptyEntries);
            // A wrong part count is logged first. With fewer than two parts the result is (0,0),
            // and with more than two only the first two are used, so "(1 2 3)" logs Error 1 and
            // returns (1,2).
            if (strs.Length != 2) Debug.LogError("Error 1:ConfigConvertExtend parse Vector2 from " + str + " ");
            float x = 0, y = 0;
            if (strs.Length < 2) return new Vector2(x, y);
            // The || short-circuits: if x fails to parse, TryParse resets x to 0 and y is never
            // read, so y also stays 0.
            if (!float.TryParse(strs[0], out x)
                || !float.TryParse(strs[1], out y))
                Debug.LogError("Error 2:ConfigConvertExtend parse Vector2 from " + str + " ");
            return new Vector2(x, y);
        }
        public static Vector3 ParseVector3(this string str)
        {
            string[] strs = str.Split(ConfigConvertExtend.VectorSeparator, StringSplitOptions.RemoveEmptyEntries);
            // Same rules as ParseVector2 but with three parts, so "(1 2)" logs Error 1 and returns
            // (0,0,0).
            if (strs.Length != 3) Debug.LogError("Error 1:ConfigConvertExtend parse Vector3 from " + str + " ");
            float x = 0, y = 0, z = 0;
            if (strs.Length < 3) return new Vector3(x, y, z);
            if (!float.TryParse(strs[0], out x)
                || !float.TryParse(strs[1], out y)
                || !float.TryParse(strs[2], out z))
                Debug.LogError("Error 2:ConfigConvertExtend parse Vector3 from " + str + " ");
            return new Vector3(x, y, z);
        }
 
        public static Color32 ParseColor32(this string str)
        {
            string[] strs = str.Split(ConfigConvertExtend.VectorSeparator, StringSplitOptions.RemoveEmptyEntries);
            // Three or four parts are accepted. With three, alpha keeps its starting value of 255,
            // so "255 0 0" gives Color32(255,0,0,255).
            if (strs.Length != 3 && strs.Length!=4) Debug.LogError("Error 1:ConfigConvertExtend parse Color32 from " + str + " ");
            byte r = 0, g = 0, b = 0,a=255;
            // With fewer than three parts nothing is parsed and the result is (0,0,0,255).
            if (strs.Length < 3) return new Color32(r, g, b, a);
            // byte.TryParse rejects values outside 0 to 255, so "300 0 0" logs Error 2 and r
            // becomes 0.
            if (!byte.TryParse(strs[0], out r)
                || !byte.TryParse(strs[1], out g)
                || !byte.TryParse(strs[2], out b))
                Debug.LogError("Error 2:ConfigConvertExtend parse Color32 from " + str + " ");
            // The fourth part is read only when it is present; if it fails to parse, a is reset to
            // 0.
            if (strs.Length == 4 && !byte.TryParse(strs[3], out a))
                Debug.LogError("Error 3:ConfigConvertExtend parse Color32 from " + str + " ");
            return new Color32(r, g, b, a);
        }

        public static Color ParseColor(this string str)
        {
            Color retColor = default;
            // Only the length is checked here, 6 or 8 characters. Any other length, such as a
            // 7-character value, is logged and gives default Color with all channels 0.
            if (str.Length != 6 && str.Length != 8)
                Debug.LogError("Error 1:ConfigConvertExtend parse Color from " + str + " ");
            else retColor = ColorUtils.HexToColor(str, 1f);
            return retColor;
        }
        public static TEnum ParseEnum<TEnum>(this string str) where TEnum : struct
        {
            TEnum val;
            // Enum.TryParse accepts a member name or numeric text. On failure val is the zero
            // value, which the next check may report a second time.
            if (!Enum.TryParse(str, out val))
                Debug.LogError($"Error : ConfigConvertExtend parse Enum value [" + str + $"] not defined in [{typeof(TEnum).FullName}]");
            // Numeric text can parse to a value that has no named member, such as "99" for an enum
            // with no 99. This is logged, but the value is still returned.
            if (!Enum.IsDefined(typeof(TEnum), val))
                Debug.LogError($"[{val}] is not an undefined value of the [{typeof(TEnum).FullName}] enumeration.");
            return val;
        }

        #endregion

        #region Data >>> string
        public static string CfgToString(this int val)
        {
            return val.ToString();
        }
        public static string CfgToString(this long val)
        {
            return val.ToString();
        }
        public static string CfgToString(this float val)
        {
            return val.ToString(); 
        }
        public static string CfgToString(this double val)
        {
            return val.ToString(CultureInfo.InvariantCulture); 
        }
        public static string CfgToString(this bool val)
        {
            return val.ToString();
        }

        public static string CfgToString(this DateTime val)
        {
            return val.ToString();
        }
        public static string CfgToString(this Vector2 val)
        {
            var sp = ConfigConvertExtend.VectorSeparator;
            // Written as "(x y)" with a space between the parts, the form ParseVector2 splits, so
            // (1.5, 2) becomes "(1.5 2)".
            return string.Format("({0} {1})", val.x, val.y);
        }
        public static string CfgToString(this Vector3 val)
        {
            var sp = ConfigConvertExtend.VectorSeparator;
            // Same form with three parts, so (1, 2, 3) becomes "(1 2 3)", which ParseVector3 reads
            // back.
            return string.Format("({0} {1} {2})", val.x, val.y, val.z);
        }
 
        public static string CfgToString(this Color32 val)
        {
            var sp = ConfigConvertExtend.VectorSeparator;
            // Alpha is written as the fourth part, which ParseColor32 reads back.
            return string.Format("({0} {1} {2} {3})", val.r,val.g,val.b,val.a);
        }
        public static string CfgToString(this Color val)
        {
            // The cell holds the hex text from ColorUtils.ColorToHex; ParseColor accepts it back
            // only if it is 6 or 8 characters long.
            return ColorUtils.ColorToHex(val);
        }
        public static string CfgToString<T>(this T enumVal) where T : System.Enum
        {
            // For an int-backed enum, GetHashCode returns the underlying value, so the cell holds
            // a number such as "2". ParseEnum reads that back through Enum.TryParse.
            return CfgToString(enumVal.GetHashCode());//为什么不是GetType之类 因为 当传入值错误时 拿到的值为0 其他值可做任意使用
        }
        #endregion


        #region string[] >>> Data[]
        public static int[] ParseIntArray(this string str)
        {
            // "null" gives an empty array rather than null. Any other text goes through
            // SplitArray, so "" also gives an empty array, and "1,x" gives {1, 0} with one logged
            // error.
            if (ConfigConvertExtend.Empty == str) return new int[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            int[] vals = new int[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseInt(); }
            return vals;
        }
        public static long[] ParseLongArray(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new long[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            long[] vals = new long[strs.Length];
            for (long i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseLong(); }
            return vals;
        }
        public static float[] ParseFloatArray(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new float[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            float[] vals = new float[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseFloat(); }
            return vals;
        }
        public static double[] ParseDoubleArray(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new double[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            double[] vals = new double[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseDouble(); }
            return vals;
        }
        public static bool[] ParseBoolArray(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new bool[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            bool[] vals = new bool[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseBool(); }
            return vals;
        }
        public static string[] ParseStringArray(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new string[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            string[] vals = new string[strs.Length];
            // Each item also goes through ParseString, so an item "null" becomes "", while a whole
            // cell of "null" gives an empty array.
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseString(); }
            return vals;
        }

        public static DateTime[] ParseDateTimeArray(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new DateTime[0] { };
            // Items are split on commas before ParseDateTime sees them, so a comma inside a date
            // would cut it in two.
            string[] strs = ConfigConvertExtend.SplitArray(str);
            DateTime[] vals = new DateTime[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseDateTime(); }
            return vals;
        }
        public static Vector2[] ParseVector2Array(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new Vector2[0] { };
            // This works because vectors are written with spaces: "(1 2),(3 4)" splits into "(1
            // 2)" and "(3 4)" before ParseVector2 sees them.
            string[] strs = ConfigConvertExtend.SplitArray(str);
            Vector2[] vals = new Vector2[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseVector2(); }
            return vals;
        }
        public static Vector3[] ParseVector3Array(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new Vector3[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            Vector3[] vals = new Vector3[strs.Length];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseVector3(); }
            return vals;
        }
        public static TEnum[] ParseEnumArray<TEnum>(this string str) where TEnum : struct
        {
            if (ConfigConvertExtend.Empty == str) return new TEnum[0] { };
            string[] strs = ConfigConvertExtend.SplitArray(str);
            TEnum[] vals = new TEnum[strs.Length];
            // Each item is parsed on its own, so each bad item logs its own error and the other
            // items are still filled.
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseEnum<TEnum>(); }
            return vals;
        }
        #endregion

        #region Data[] >>> string[]
        public static string CfgToString(this int[] vals)
        {
            // A null array writes as "null", and an empty array writes as "" through CombineArray;
            // both read back as an empty array.
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this long[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this float[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this double[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this bool[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this DateTime[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this Vector2[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString(this Vector3[] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        public static string CfgToString<TEnum>(this TEnum[] vals) where TEnum : System.Enum
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            // Each element goes through the enum CfgToString, so the items are numbers: members
            // with values 0 and 2 give "0,2".
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray(strs);
        }
        #endregion

        #region string[][] >>> Data[][]
        public static int[][] ParseIntArray2D(this string str)
        {
            // "null" gives a zero-length outer array. Otherwise each row between braces is parsed
            // by ParseIntArray, so "{1,2}{3}" gives [[1,2],[3]].
            if (ConfigConvertExtend.Empty == str) return new int[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            int[][] vals = new int[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseIntArray(); }
            return vals;
        }
        public static long[][] ParseLongArray2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new long[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            long[][] vals = new long[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseLongArray(); }
            return vals;
        }
        public static float[][] ParseFloatArray2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new float[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            float[][] vals = new float[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseFloatArray(); }
            return vals;
        }
        public static double[][] ParseDoubleArray2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new double[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            double[][] vals = new double[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseDoubleArray(); }
            return vals;
        }
        public static bool[][] ParseBoolArray2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new bool[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            bool[][] vals = new bool[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseBoolArray(); }
            return vals;
        }
        public static string[][] ParseStringArray2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new string[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            string[][] vals = new string[strs.Length][];
            // Each row goes through ParseStringArray, so the "null" items inside a row become ""
            // there as well.
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseStringArray(); }
            return vals;
        }

        public static DateTime[][] ParseDateTimeArray2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new DateTime[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            DateTime[][] vals = new DateTime[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseDateTimeArray(); }
            return vals;
        }
        public static Vector2[][] ParseVector2Array2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new Vector2[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            Vector2[][] vals = new Vector2[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseVector2Array(); }
            return vals;
        }
        public static Vector3[][] ParseVector3Array2D(this string str)
        {
            if (ConfigConvertExtend.Empty == str) return new Vector3[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            Vector3[][] vals = new Vector3[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseVector3Array(); }
            return vals;
        }
        public static TEnum[][] ParseEnumArray2D<TEnum>(this string str) where TEnum : struct
        {
            if (ConfigConvertExtend.Empty == str) return new TEnum[0][];
            string[] strs = ConfigConvertExtend.SplitArray2D(str);
            TEnum[][] vals = new TEnum[strs.Length][];
            for (int i = 0, j = strs.Length; i < j; i++) { vals[i] = strs[i].ParseEnumArray<TEnum>(); }
            return vals;
        }
        #endregion

        #region Data[][] >>> string[][]
        public static string CfgToString(this int[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            // Each row is first written by the one-dimensional overload, then the rows are joined
            // with "{}", so [[1,2],[3]] gives "1,2{}3". A null row writes as "null" and reads back
            // as an empty row, while an empty row writes as nothing and its segment is dropped on
            // reading.
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this long[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this float[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this double[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this bool[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this DateTime[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this Vector2[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString(this Vector3[][] vals)
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        public static string CfgToString<TEnum>(this TEnum[][] vals) where TEnum : System.Enum
        {
            if (vals == null) return ConfigConvertExtend.Empty;
            string[] strs = new string[vals.Length];
            for (int i = 0, j = vals.Length; i < j; i++) { strs[i] = vals[i].CfgToString(); }
            return ConfigConvertExtend.CombineArray2D(strs);
        }
        #endregion
    }


}
