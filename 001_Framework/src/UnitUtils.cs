/*
 * Formats numbers for display, either with a set number of decimals or abbreviated by thousands
 * with a suffix. ConvertToString handles the decimals and is the shared final step. The three
 * ConvertCurrencyFormat variants count integer digits to find how many groups of three to divide
 * out, then look the suffix up in a static table. They differ only in how many decimals they keep.
 * The suffix table is shared mutable state, so SetUnit changes what every later call returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public class UnitUtils
{
    private const string FORMAT0 = "N0";
    private const string FORMAT1 = "0.#";
    private const string FORMAT2 = "0.##";
    private const string FORMAT3 = "0.###";

    private const string SFORMAT1 = "0.0";
    private const string SFORMAT2 = "0.00";
    private const string SFORMAT3 = "0.000";

    private const double THOUSAND_PLACE = 1000d;

    /// <summary>
    /// Maps the number of thousand-groups divided out, such as 1 for 10^3, to the suffix appended
    /// after the number. Key 0 is the unit used when nothing is divided out.
    /// </summary>
    static readonly Dictionary<int, string> DigitGroupCount2UnitDic = new Dictionary<int, string>
    {
        {0, ""},
        {1, "k"},
        {2, "M"},
        {3, "B"},
        {4, "T"},
        {5, "q"},
        {6, "Q"},
        {7, "s"},
        {8, "o"},
        {9, "N"},
        {10, "S"},
        {11, "O"},
        {12, "d"},
        {13, "U"},
        {14, "D"},
        {15, "Td"},
        {16, "qd"},
        {17, "Qd"},
        {18, "sd"},
        {19, "Sd"},
        {20, "Od"},
        {21, "Nd"},
        {22, "V"},
        {23, "Uv"},
        {24, "Dv"},
        {25, "Tv"},
        {26, "av"},
        {27, "aw"},
        {28, "ax"},
        {29, "ay"},
        {30, "az"},
        {31, "ba"},
        {32, "bb"},
        {33, "bc"},
        {34, "bd"},
        {35, "be"},
        {36, "bf"},
        {37, "bg"},
        {38, "bh"},
        {39, "bi"},
        {40, "bj"},
        {41, "bk"},
        {42, "bl"},
        {43, "bm"},
        {44, "bn"},
        {45, "bo"},
        {46, "bp"},
        {47, "bq"},
        {48, "br"},
        {49, "bs"},
        {50, "bt"},
        {51, "bu"},
        {52, "bv"},
        {53, "bw"},
        {54, "bx"},
        {55, "by"},
        {56, "bz"},
        {57, "ca"},
        {58, "cb"},
        {59, "cc"},
        {60, "cd"},
    };

    public static string[] GetAllUnits()
    {
        return DigitGroupCount2UnitDic.Values.ToArray();
    }

    public static void SetUnit(int digitGroupCount, string unit)
    {
        // Overwrites or adds an entry in the static table, so the change affects all later
        // formatting in the process.
        DigitGroupCount2UnitDic[digitGroupCount] = unit;
    }

    public static string ConvertToString(double val, int decimalDigit = 2, bool placeHolder = true, bool isRound = false)
    {
        if (double.IsNaN(val))
        {
            return "NaN";
        }
        if (double.IsInfinity(val))
        {
            return "Infinity";
        }

        string format = null;
        int pow = 1;
        // Decimals 1 to 3 choose a fixed-width format when placeHolder is set (0.00 keeps trailing
        // zeros) and an optional-digit one otherwise (0.## drops them). Any other count uses N0,
        // which has no decimals and adds group separators.
        switch (decimalDigit)
        {
            case 1:
                format = placeHolder ? SFORMAT1 : FORMAT1;
                pow = 10;
                break;
            case 2:
                format = placeHolder ? SFORMAT2 : FORMAT2;
                pow = 100;
                break;
            case 3:
                format = placeHolder ? SFORMAT3 : FORMAT3;
                pow = 1000;
                break;
            default:
                format = FORMAT0;
                pow = 1;
                break;
        }
        if (!isRound)
        {
            // Truncation goes through a 15-digit invariant round trip to strip binary noise first.
            // 0.29 * 100 is 28.999999999999996, G15 turns it into 29, and the result stays 0.29
            // instead of 0.28. Truncate moves toward zero, so negative values shrink in magnitude.
            val = System.Math.Truncate(double.Parse((val * pow).ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)) / pow;
        }

        // The final text uses the current culture, while the intermediate step above uses the
        // invariant culture so that its parse works with any decimal separator.
        return val.ToString(format);
    }

    public static string GetUnitByDigitGroupCount(int digitGroupCount)
    {
        string unit;
        if (DigitGroupCount2UnitDic.TryGetValue(digitGroupCount, out unit))
        {
            return unit;
        }
        else
        {
            // Group counts outside the table, above 60 or negative, get this fixed suffix.
            return "zz";
        }
    }

    public static int GetDigitGroupCountByUnit(string unit)
    {
        foreach (var kv in DigitGroupCount2UnitDic)
        {
            if (kv.Value == unit)
            {
                return kv.Key;
            }
        }
        // An unknown unit also gives 0, the same as the empty suffix. If SetUnit has created
        // duplicates, the first match in enumeration order wins.
        return 0;
    }

    public static string ConvertCurrencyFormat(double data, int decimalDigit = 2, bool placeHolder = false, bool isRound = false)
    {
        if (double.IsNaN(data))
        {
            return "NaN";
        }
        if (double.IsInfinity(data))
        {
            return "Infinity";
        }

        // Values below 1000, including all negatives, get no suffix and no decimals.
        if (data < THOUSAND_PLACE)
        {
            return ConvertToString(data, 0, placeHolder, isRound);
        }

        int digitGroupCount = 0;
        double dataTmp = data;
        // Counts the integer digits by repeated scaling. For example, 12345 has 5 digits, so the
        // group count is (5 - 1) / 3 = 1.
        while (dataTmp >= 1d)
        {
            dataTmp *= 0.1;
            digitGroupCount++;
        }
        digitGroupCount = (digitGroupCount - 1) / 3;

        // Continuing the example, 12345 / 1000 = 12.345, which truncates at 2 decimals to 12.34
        // and is combined with k.
        double afterConvertData = data / System.Math.Pow(THOUSAND_PLACE, digitGroupCount);
        string str = ConvertToString(afterConvertData, decimalDigit, placeHolder, isRound);
        string unit = GetUnitByDigitGroupCount(digitGroupCount);

        return TextUtils.Combine(str, unit);
    }

    /// <summary>
    /// Keeps about maxDigit significant digits by spending whatever the integer part leaves on
    /// decimals.
    /// </summary>
    public static string ConvertCurrencyFormatConstantLength(double data, int maxDigit = 4, bool placeHolder = true, bool isRound = false)
    {
        if (double.IsNaN(data))
        {
            return "NaN";
        }
        if (double.IsInfinity(data))
        {
            return "Infinity";
        }

        if (data < THOUSAND_PLACE)
        {
            return ConvertToString(data, 0, placeHolder, isRound);
        }

        int digitGroupCount = 0;
        double dataTmp = data;
        while (dataTmp >= 1d)
        {
            dataTmp *= 0.1;
            digitGroupCount++;
        }
        digitGroupCount = (digitGroupCount - 1) / 3;

        double afterConvertData = data / System.Math.Pow(THOUSAND_PLACE, digitGroupCount);
        int digitDataTotal = 0;
        dataTmp = afterConvertData;
        while (dataTmp >= 1d)
        {
            dataTmp *= 0.1;
            digitDataTotal++;
        }

        // With maxDigit 4: 1.234 has 1 integer digit and keeps 3 decimals, 12.345 keeps 2, and
        // 123.456 keeps 1. The result is clamped to 0 to 3 because ConvertToString only supports
        // those counts.
        int decimalDigit = UnityEngine.Mathf.Clamp(maxDigit - digitDataTotal, 0, 3);

        string str = ConvertToString(afterConvertData, decimalDigit, placeHolder, isRound);
        string unit = GetUnitByDigitGroupCount(digitGroupCount);

        return TextUtils.Combine(str, unit);
    }

    public static string ConvertCurrencyFormatDynamic(double data, bool placeHolder = false, bool isRound = false)
    {
        if (double.IsNaN(data))
        {
            return "NaN";
        }
        if (double.IsInfinity(data))
        {
            return "Infinity";
        }

        if (data < THOUSAND_PLACE)
        {
            return ConvertToString(data, 0, placeHolder, isRound);
        }

        int digitGroupCount = 0;
        double dataTmp = data;
        while (dataTmp >= 1d)
        {
            dataTmp *= 0.1;
            digitGroupCount++;
        }
        digitGroupCount = (digitGroupCount - 1) / 3;

        double afterConvertData = data / System.Math.Pow(THOUSAND_PLACE, digitGroupCount);
        int digitDataTotal = 0;
        dataTmp = afterConvertData;
        while (dataTmp >= 1d)
        {
            dataTmp *= 0.1;
            digitDataTotal++;
        }

        // One integer digit keeps 2 decimals rather than 3, so 1234 shows as 1.23k. Two digits
        // keep 2 and three keep 1. With placeHolder off, trailing zeros are dropped, so 1000
        // becomes 1k.
        int decimalDigit = digitDataTotal == 1 ? 2 : UnityEngine.Mathf.Clamp(4 - digitDataTotal, 0, 3);

        string str = ConvertToString(afterConvertData, decimalDigit, placeHolder, isRound);
        string unit = GetUnitByDigitGroupCount(digitGroupCount);

        return TextUtils.Combine(str, unit);
    }
}
