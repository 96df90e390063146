/*
 * Formats a TimeSpan as hours, two-digit minutes and two-digit seconds with unit labels.
 */
using System;

namespace Dortario.Game
{
    /// <summary>
    /// TimeSpan扩展
    /// </summary>
    public static class TimeSpanExtension
    {
        public static string Format(this TimeSpan timeSpan)
        {
            // Hours is only the hour component, so 1 day 2h 5m 3s shows as 2 hours, 05 minutes, 03
            // seconds.
            return $"{timeSpan.Hours}小时{timeSpan.Minutes:00}分{timeSpan.Seconds:00}秒";
        }
    }
}
