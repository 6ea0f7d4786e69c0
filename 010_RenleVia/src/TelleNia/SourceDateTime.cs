using System;

namespace TelleNia
{
    /// <summary>
    /// 时间戳与时间差
    /// </summary>
    public static class SourceDateTime
    {
        public enum DateTimeType
        {
            MillionSecond,
            Second,
            Minute,
            Hour,
            Day
        }

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 当前Unix毫秒时间戳
        /// </summary>
        public static long TimestampMillis()
        {
            return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
        }

        /// <summary>
        /// 当前毫秒时间戳
        /// </summary>
        public static long TimestampMilliseconds()
        {
            return TimestampMillis();
        }

        /// <summary>
        /// end - start, 以type为单位(取整)
        /// </summary>
        public static long DateDiff(DateTimeType type, DateTime start, DateTime end)
        {
            TimeSpan span = end - start;
            switch (type)
            {
                case DateTimeType.Second: return (long)span.TotalSeconds;
                case DateTimeType.Minute: return (long)span.TotalMinutes;
                case DateTimeType.Hour: return (long)span.TotalHours;
                case DateTimeType.Day: return (long)span.TotalDays;
                default: return (long)span.TotalMilliseconds;
            }
        }
    }
}
