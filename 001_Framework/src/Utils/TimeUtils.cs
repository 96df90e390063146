using System;

namespace Dortario.Framework
{
    /// <summary>
    /// Unix time stamps in seconds (UTC); DateTimes come back in local time, like DateTime.Now.
    /// </summary>
    public static class TimeUtils
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Seconds since the epoch. Unspecified kinds are read as local time.</summary>
        public static long GetLongTimeStamp(this DateTime time)
        {
            return (long)Math.Floor((time.ToUniversalTime() - Epoch).TotalSeconds);
        }

        public static DateTime FromLongTimeStamp(this long timeStamp)
        {
            return Epoch.AddSeconds(timeStamp).ToLocalTime();
        }

        /// <summary>Now, in seconds since the epoch.</summary>
        public static long getNowTicket()
        {
            return GetLongTimeStamp(DateTime.UtcNow);
        }

        /// <summary>Now, in milliseconds since the epoch.</summary>
        public static long getNowTicketMs()
        {
            return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
        }
    }
}
