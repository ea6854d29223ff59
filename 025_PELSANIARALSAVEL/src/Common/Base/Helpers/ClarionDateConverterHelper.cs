/*
 * Converts between DateTime and an integer count of days since 1800-12-28, where null and a fixed
 * set of integers both mean no date.
 */
using System;
using System.Linq;

namespace PELSANIA.RALSAVEL.Common.Base.Helpers
{
    public static class ClarionDateConverterHelper
    {
        private static int?[] NullValues 
            => new int?[] { 0, 99999, 2996086, 2994626, 2996816, 2994991, null };

        private static DateTime StartDateTime 
            => new DateTime(1800, 12, 28);
        
        public static DateTime? ToDateTime(int? clarionDate)
            => NullValues.Contains(clarionDate) ? (DateTime?)null : StartDateTime.AddDays(clarionDate.Value);

        /// <summary>
        /// The time of day is dropped, so 1801-01-01 at any hour gives 4.
        /// </summary>
        public static int? ToClarionDate(DateTime? value)
            => value.HasValue ? (value.Value - StartDateTime).Days : (int?)null;
    }
}
