/*
 * Calendar comparisons by day and by week. IsSameDay and IsInSameWeek first bring both values to
 * local time through ConvertToLocalTimeSafe and drop the time of day. They then compare dates, or
 * week starts computed by GetWeekStart. The week starts on Sunday unless a caller passes another
 * day. Values outside 1900–2100, and DateTime.MinValue and MaxValue, are never time-zone shifted.
 * Failures are logged, and the input date is returned instead of throwing.
 */
using System;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// DateTime扩展方法
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// 默认每周的第一天（0表示周日，1表示周一）
        /// </summary>
        private const DayOfWeek c_DefaultFirstDayOfWeek = DayOfWeek.Sunday;
        
        /// <summary>
        /// 安全的DateTime范围常量
        /// </summary>
        private static readonly DateTime c_MinSafeDateTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// Only values inside this range are passed to ToLocalTime; values outside it are just
        /// relabeled as Local.
        /// </summary>
        private static readonly DateTime c_MaxSafeDateTime = new DateTime(2100, 12, 31);
        
        /// <summary>
        /// 判断两个时间是否为同一天（使用本地时区）
        /// </summary>
        /// <param name="_time1">第一个时间</param>
        /// <param name="_time2">第二个时间</param>
        /// <returns>是否为同一天（忽略时分秒）</returns>
        public static bool IsSameDay(this DateTime _time1, DateTime _time2)
        {
            // 确保转换为本地时间进行比较
            var local1 = _time1.ConvertToLocalTimeSafe();
            var local2 = _time2.ConvertToLocalTimeSafe();
            // Only the local calendar date counts. For example, 23:59 and 00:01 local time on
            // consecutive days differ. A Utc value is shifted first, so its local day decides the
            // result.
            return local1.Date == local2.Date;
        }
        
        /// <summary>
        /// 判断两个时间戳是否为同一天（使用本地时区）
        /// </summary>
        /// <param name="timeStamp">第一个时间戳</param>
        /// <param name="timeStamp2">第二个时间戳</param>
        /// <returns>是否为同一天</returns>
        public static bool IsSameDay(this long timeStamp, long timeStamp2) 
        {
            // Both timestamps go through TimeUtils.FromLongTimeStamp and then the DateTime
            // overload. The local-time rule therefore applies to whatever Kind that call returns.
            return TimeUtils.FromLongTimeStamp(timeStamp).IsSameDay(TimeUtils.FromLongTimeStamp(timeStamp2));
        }
        
        /// <summary>
        /// 判断两个日期是否在同一周（使用本地时区）
        /// </summary>
        /// <param name="_dateX">第一个日期</param>
        /// <param name="_dateY">第二个日期</param>
        /// <param name="_firstDayOfWeek">每周的第一天（0-6，0表示周日，1表示周一，默认为0）</param>
        /// <returns>是否在同一周</returns>
        public static bool IsInSameWeek(this DateTime _dateX, DateTime _dateY, DayOfWeek? _firstDayOfWeek = null)
        {
            // 确保转换为本地时间进行比较
            var localX = _dateX.ConvertToLocalTimeSafe();
            var localY = _dateY.ConvertToLocalTimeSafe();
            DayOfWeek firstDay = _firstDayOfWeek ?? c_DefaultFirstDayOfWeek;
            
            DateTime dateStartX = GetWeekStart(localX.Date, firstDay);
            DateTime dateStartY = GetWeekStart(localY.Date, firstDay);
            // Same week means the same computed week start. For example, with Monday first, a
            // Sunday starts at the previous Monday, while the following Monday starts at itself,
            // so the two differ.
            return dateStartX == dateStartY;
        }
        
        /// <summary>
        /// 获取指定日期所在周的开始日期
        /// </summary>
        /// <param name="_date">指定日期</param>
        /// <param name="_firstDayOfWeek">每周的第一天（0-6）</param>
        /// <returns>周开始日期</returns>
        public static DateTime GetWeekStartDate(this DateTime _date, DayOfWeek? _firstDayOfWeek = null)
        {
            try
            {
                // Unlike IsInSameWeek, this does no local-time conversion; it only drops the time
                // of day.
                return GetWeekStart(_date.Date, _firstDayOfWeek ?? c_DefaultFirstDayOfWeek);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Debug.LogError($"[DateTimeExtension] 无法计算周开始日期，时区转换失败: {ex.Message}");
                return _date.Date;
            }
        }
        
        /// <summary>
        /// 获取指定日期所在周的结束日期
        /// </summary>
        /// <param name="_date">指定日期</param>
        /// <param name="_firstDayOfWeek">每周的第一天（0-6）</param>
        /// <returns>周结束日期</returns>
        public static DateTime GetWeekEndDate(this DateTime _date, DayOfWeek? _firstDayOfWeek = null)
        {
            try
            {
                DateTime weekStart = _date.GetWeekStartDate(_firstDayOfWeek);
                // The end is the start date plus six days, at midnight. For example, with Sunday
                // first, a Wednesday gives the following Saturday 00:00: the last day's date, not
                // its last instant. If adding six days overflows DateTime, the catch returns the
                // input's date.
                return weekStart.AddDays(6); // 周开始日期 + 6天 = 周结束日期
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Debug.LogError($"[DateTimeExtension] 无法计算周结束日期: {ex.Message}");
                return _date.Date;
            }
        }
        
        /// <summary>
        /// 安全地将时间转换为本地时间
        /// </summary>
        /// <param name="_dateTime">待转换的时间</param>
        /// <returns>本地时间</returns>
        private static DateTime ConvertToLocalTimeSafe(this DateTime _dateTime)
        {
            try
            {
                // 处理特殊值
                if (_dateTime == DateTime.MinValue || _dateTime == DateTime.MaxValue)
                    return _dateTime;
                    
                // 检查日期范围
                if (_dateTime < c_MinSafeDateTime || _dateTime > c_MaxSafeDateTime)
                {
                    // Out-of-range values keep their clock reading and are only labeled Local, so
                    // a Utc value here is not shifted.
                    return DateTime.SpecifyKind(_dateTime, DateTimeKind.Local);
                }
                
                // In range, Utc is shifted by the machine's time zone and Local is kept as is.
                // Unspecified is relabeled Local without shifting.
                switch (_dateTime.Kind)
                {
                    case DateTimeKind.Utc:
                        return _dateTime.ToLocalTime();
                    case DateTimeKind.Local:
                        return _dateTime;
                    case DateTimeKind.Unspecified:
                    default:
                        // 对于未指定时区的时间，假设为本地时间
                        return DateTime.SpecifyKind(_dateTime, DateTimeKind.Local);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError($"[DateTimeExtension] 无法转换为本地时间: {ex.Message}");
                // On any exception the input is returned unchanged, with its original Kind.
                return _dateTime; // 出错时返回原时间
            }
        }
        
        /// <summary>
        /// 计算指定日期所在周的开始日期
        /// </summary>
        /// <param name="_date">指定日期</param>
        /// <param name="_firstDayOfWeek">每周的第一天（0-6，0表示周日，1表示周一）</param>
        /// <returns>周开始日期</returns>
        private static DateTime GetWeekStart(DateTime _date, DayOfWeek _firstDayOfWeek)
        {
            // 处理特殊值
            if (_date == DateTime.MinValue || _date == DateTime.MaxValue)
                return _date;
                
            // diff is how many days the date lies past the first day of the week, wrapped into
            // 0..6. For example, Tuesday (2) with Monday (1) first gives 1, so the start is
            // Monday. Sunday (0) with Monday first gives -1 + 7 = 6.
            int diff = (int)_date.DayOfWeek - (int)_firstDayOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }
            
            try
            {
                // Stepping back up to six days can fall below DateTime.MinValue; that case logs a
                // warning and returns the date itself.
                return _date.AddDays(-diff);
            }
            catch (ArgumentOutOfRangeException)
            {
                // 如果计算结果超出范围，返回原始日期
                Debug.LogWarning($"[DateTimeExtension] 计算周开始日期超出范围，返回原始日期: {_date}");
                return _date;
            }
        }
    }
}
