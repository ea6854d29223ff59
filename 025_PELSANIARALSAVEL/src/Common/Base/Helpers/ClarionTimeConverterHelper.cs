/*
 * Converts between TimeSpan and an integer count of hundredths of a second: 01:00:00.50 gives
 * 360050, and 360050 times 100000 ticks reads back as 3600.5 seconds.
 */
using System;

namespace PELSANIA.RALSAVEL.Common.Base.Helpers
{
    public static class ClarionTimeConverterHelper
    {
        public static TimeSpan? ToTimeSpan(int? value)
            => value.HasValue ? new TimeSpan(value.Value * 100000L) : (TimeSpan?)null;

        public static int? ToClarionTime(TimeSpan? value) =>
            value?.Hours * 360000 +
            value?.Minutes * 6000 +
            value?.Seconds * 100 +
            value?.Milliseconds / 10;
    }
}
