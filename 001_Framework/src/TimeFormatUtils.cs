/*
 * Turns time amounts and epoch second counts into display text. Unit-labelled strings use
 * templates fetched by id through BaseEntity.LanguageCtrl and filled by TextUtils.Format. The
 * single-unit methods pass their number through UnitUtils.ConvertToString, so they share its
 * truncation and decimal rules. ToString and ToStringUpToHour first normalize the input to whole
 * seconds, split it into units, then pick a template from the largest non-zero unit plus the next
 * non-zero one. The date methods add the count to 1970-01-01 in local time, and secondsToTips
 * builds relative-time phrases from literal Chinese text.
 */
using Dortario.Framework;

/// <summary>
/// 时间格式化工具
/// </summary>
public static class TimeFormatUtils
{
    /// <summary>
    /// 秒转 00:00:00 (小时:分钟:秒)
    /// </summary>
    /// <param name="second">单位为"秒"的时间数值</param>
    /// <param name="showHour">是否显示小时</param>
    public static string ToClockString(double second, bool showHour = true)
    {
        // The cast truncates toward zero, so 3725.9 becomes 3725 and is shown as 01:02:05.
        int sec = (int)second;
        if (showHour)
        {
            // Hours are not wrapped at 24, so 90000 seconds gives 25:00:00.
            return TextUtils.Format("{0:D2}:{1:D2}:{2:D2}", sec / 3600, sec % 3600 / 60, sec % 60);
        }
        else
            return TextUtils.Format("{0:D2}:{1:D2}", sec % 3600 / 60, sec % 60);
    }

    /// <summary>
    /// 转化成包含"秒"这个单位的文本
    /// </summary>
    public static string ToSecondString(double second, int digit = 1, bool placeHolder = true, bool isRound = false)
    {
        // The number is truncated unless isRound is set, e.g. 2.57 with digit 1 gives 2.5.
        var string_s = UnitUtils.ConvertToString(second, digit, placeHolder, isRound);
        return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeS"), string_s);
    }

    /// <summary>
    /// 转化成包含"分"这个单位的文本
    /// </summary>
    /// <param name="seconds">单位为"秒"的时间数值</param>
    public static string ToMinuteString(double seconds, int digit = 0, bool placeHolder = true, bool isRound = false)
    {
        // For example, 90 seconds gives 1.5, which digit 0 truncates to 1 before it is put into
        // the TimeM template.
        var string_s = UnitUtils.ConvertToString(seconds / 60, digit, placeHolder, isRound);
        return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeM"), string_s);
    }

    /// <summary>
    /// 转化成包含"时"这个单位的文本
    /// </summary>
    /// <param name="seconds">单位为"秒"的时间数值</param>
    public static string ToHourString(double seconds, int digit = 0, bool placeHolder = true, bool isRound = false)
    {
        // Same as ToMinuteString but divides by 3600, so 5400 seconds becomes 1.5 before
        // formatting.
        var string_s = UnitUtils.ConvertToString(seconds / 3600, digit, placeHolder, isRound);
        return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeH"), string_s);
    }

    /// <summary>
    /// 格式化时间：天小时->小时分钟->分钟秒->秒
    /// </summary>
    /// <param name="timeUnit">入参时间单位</param>
    public static string ToString(double value, TimeUnit timeUnit = TimeUnit.Second, Language lang = Language.Default)
    {
        // Everything is converted to whole seconds first, and rounding happens after scaling, so
        // 1.5 minutes becomes 90 seconds. A unit that no case matches leaves value as given and
        // unrounded.
        switch (timeUnit)
        {
            case TimeUnit.Second:
                value = System.Math.Round(value);
                break;
            case TimeUnit.Minute:
                value = System.Math.Round(value * 60);
                break;
            case TimeUnit.Hour:
                value = System.Math.Round(value * 3600);
                break;
            case TimeUnit.Day:
                value = System.Math.Round(value * 86400);
                break;
        }

        // The split is successive division and remainder on a double. For example, 90061 gives
        // d=1, h=1, m=1 and s=1.
        int d = (int)(value / 86400);
        value = value % 86400;
        int h = (int)(value / 3600);
        value = value % 3600;
        int m = (int)(value / 60);
        value = value % 60;
        int s = (int)value;

        // At most two units are shown: the largest non-zero one and the next non-zero unit below
        // it. For 90061 this gives TimeDH with 1 and 1, and the minute and second are dropped.
        if (d >= 1)
        {
            if (h >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeDH", lang), d.ToString("0"), h.ToString("0"));
            if (m >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeDM", lang), d.ToString("0"), m.ToString("0"));
            // A gap is skipped rather than shown as zero, so 86405 seconds gives TimeDS with 1 day
            // and 5 seconds.
            if (s >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeDS", lang), d.ToString("0"), s.ToString("0"));
            return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeD", lang), d.ToString("0"));
        }
        if (h >= 1)
        {
            if (m >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeHM", lang), h.ToString("0"), m.ToString("0"));

            if (s >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeHS", lang), h.ToString("0"), s.ToString("0"));
            return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeH", lang), h.ToString("0"));
        }
        if (m >= 1)
        {
            if (s >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeMS", lang), m.ToString("0"), s.ToString("0"));

            return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeM", lang), m.ToString("0"));
        }
        // This is reached for anything under a minute, including 0, which fills TimeS with "0".
        return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeS", lang), s.ToString("0"));
    }

    /// <summary>
    /// 格式化时间：小时分钟->分钟秒->秒
    /// </summary>
    /// <param name="timeUnit">入参时间单位</param>
    public static string ToStringUpToHour(double value, TimeUnit timeUnit = TimeUnit.Second)
    {
        // Normalizes to whole seconds exactly as ToString does, but with no lang argument, so
        // templates are always fetched with the default lookup.
        switch (timeUnit)
        {
            case TimeUnit.Second:
                value = System.Math.Round(value);
                break;
            case TimeUnit.Minute:
                value = System.Math.Round(value * 60);
                break;
            case TimeUnit.Hour:
                value = System.Math.Round(value * 3600);
                break;
            case TimeUnit.Day:
                value = System.Math.Round(value * 86400);
                break;
        }

        // There is no day split, so hours can exceed 23. For example, 90061 gives h=25, m=1, and
        // the result is TimeHM with 25 and 1.
        int h = (int)(value / 3600);
        value = value % 3600;
        int m = (int)(value / 60);
        value = value % 60;
        int s = (int)value;

        if (h >= 1)
        {
            if (m >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeHM"), h.ToString("0"), m.ToString("0"));

            if (s >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeHS"), h.ToString("0"), s.ToString("0"));

            return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeH"), h.ToString("0"));
        }
        if (m >= 1)
        {
            if (s >= 1) return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeMS"), m.ToString("0"), s.ToString("0"));

            return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeM"), m.ToString("0"));
        }
        return TextUtils.Format(BaseEntity.LanguageCtrl.GetById("TimeS"), s.ToString("0"));
    }

    public static string ToStringFullDate(ulong ticket)
    {
        // The epoch is converted to local time first, so adding the span yields a local clock
        // time.
        System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros to the decimal text multiplies by 10^7, which turns seconds into
        // 100-nanosecond TimeSpan ticks; 1 becomes 10000000, which is one second. If the digits
        // plus seven zeros exceed the long range, long.Parse throws.
        long lTime = long.Parse(ticket + "0000000");//补7个0，换成C#时间
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        return dt.Add(toNow).ToString("yyyy-MM-dd HH:mm");
    }
    public static string toStringMMdd(ulong ticket)
    {
        // Same epoch conversion as ToStringFullDate, but only month and day are kept.
        System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = long.Parse(ticket + "0000000");//补7个0，换成C#时间
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        return dt.Add(toNow).ToString("MM/dd");
    }
    public static string toStringHHmm(long ticket)
    {
        // Same conversion from a signed count; only hour and minute are kept.
        System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = long.Parse(ticket + "0000000");//补7个0，换成C#时间
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        return dt.Add(toNow).ToString("HH:mm");
    }
    /// <summary>
    /// Lists non-zero units from days down to seconds and stops after nonZeroUnitsTotal of them.
    /// For example, 3661 seconds with a limit of 2 yields the hour and minute texts, and the second
    /// is dropped.
    /// </summary>
    public static string FormatNonZeroUnitsTime(int totalSeconds, int nonZeroUnitsTotal)//非0单位 总数
    {
        // Unlike ToString, hours wrap at 24 and minutes at 60 through the modulo, so every unit
        // stays in range.
        int d = totalSeconds / 86400;
        int h = (totalSeconds / 3600) % 24;
        int m = (totalSeconds / 60) % 60;
        int s = totalSeconds % 60;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int nonZeroUnitsCount = 0;
        // Zero units are neither appended nor counted. A limit of 0 or less still returns after
        // the first non-zero unit, because 1 >= 0.
        if (d > 0)
        {
            sb.Append(BaseEntity.LanguageCtrl.GetById("TimeD", d));
            nonZeroUnitsCount++;
            if (nonZeroUnitsCount >= nonZeroUnitsTotal)
                return sb.ToString();
        }
        if (h > 0)
        {
            sb.Append(BaseEntity.LanguageCtrl.GetById("TimeH", h));
            nonZeroUnitsCount++;
            if (nonZeroUnitsCount >= nonZeroUnitsTotal)
                return sb.ToString();
        }
        if (m > 0)
        {
            sb.Append(BaseEntity.LanguageCtrl.GetById("TimeM", m));
            nonZeroUnitsCount++;
            if (nonZeroUnitsCount >= nonZeroUnitsTotal)
                return sb.ToString();
        }
        // Seconds are the last unit, so the result is returned here without checking the limit.
        if (s > 0)
        {
            sb.Append(BaseEntity.LanguageCtrl.GetById("TimeS", s));
            nonZeroUnitsCount++;
            return sb.ToString();
        }

        // Reached only when every unit is zero, for example totalSeconds 0, and the result is then
        // an empty string.
        return sb.ToString();
    }
    /// <summary>
    /// 现在离线状态【多少年前、多少个月前、多少天前、多少小时前、多少分钟前】
    /// </summary>
    public static string secondsToTips(long seconds)
    {
        const int year = 31536000;// 年  365 × 86400 = 31536000
        const int month = 2592000;// 月  30 × 86400 = 2592000
        const int day = 86400;// 24小时  24 × 3600 = 86400
        const int hour = 3600;// 小时  
        const int minute = 60;// 分 
        // The gap is the current value from TimeUtils.getNowTicket minus the given value, and it
        // is compared against the constants above.
        long lastOfflineTime = TimeUtils.getNowTicket() - seconds;
        string result = "";
        // A zero input is treated as the marker for currently offline and is checked before any
        // gap.
        if (seconds == 0)
        {
            result = "离线";
        }
        else if (lastOfflineTime > year)
        {
            result = (lastOfflineTime / year).ToString() + "年前";
        }
        else if (lastOfflineTime > month)
        {
            result = (lastOfflineTime / month).ToString() + "个月前";
        }
        else if (lastOfflineTime > day)
        {
            result = (lastOfflineTime / day).ToString() + "天前";
        }
        else if (lastOfflineTime > hour)
        {
            result = (lastOfflineTime / hour).ToString() + "小时前";
        }
        else if (lastOfflineTime > minute)
        {
            result = (lastOfflineTime / minute).ToString() + "分钟前";
        }
        else
        {
            // Any gap of 60 or less, including a negative one, falls through to this text.
            result = "刚刚";
        }
        return result;
    }
}
