/*
 * Extension methods that find month, quarter and year boundaries, move a date to another year or
 * month by adding the difference, and count days from a fixed origin.
 */
using System;
namespace PELSANIA.RALSAVEL.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime ChangeYear(this DateTime dt, int newYear)
        {
            // AddYears clamps an invalid day, so 2024-02-29 with newYear 2023 gives 2023-02-28;
            // the time of day is kept.
            return dt.AddYears(newYear - dt.Year);
        }
        public static DateTime ChangeMonth(this DateTime dt, int month)
        {
            // AddMonths clamps the day, so Jan 31 with month 2 gives Feb 28 or 29; month 13 lands
            // in January of the next year.
            return dt.AddMonths(month - dt.Month);
        }

        public static DateTime FirstDayOfMonth(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, 1);
        }

        public static DateTime LastDayOfMonth(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
        }

        public static DateTime FirstDayOfQuarter(this DateTime value)
        {
            // 3 * quarter - 2 maps quarters 1 to 4 onto months 1, 4, 7 and 10; for May, (5 - 1) /
            // 3 + 1 = 2, so April 1.
            return new DateTime(value.Year, 3 * value.Quarter() - 2, 1);
        }

        public static DateTime LastDayOfQuarter(this DateTime value)
        {
            DateTime date = value.FirstDayOfQuarter();
            date = date.AddMonths(3);
            // Goes to the next quarter's first day, then back one day: for Q4, Oct 1 plus three
            // months is Jan 1, minus one day is Dec 31.
            return date.AddDays(-1);
        }

        public static int FirstMonthOfQuarter(this DateTime value)
        {
            return value.FirstDayOfQuarter().Month;
        }
        public static int LastMonthOfQuarter(this DateTime value)
        {
            return value.LastDayOfQuarter().Month;
        }
        public static int Quarter(this DateTime value)
        {
            return ((value.Month - 1) / 3) + 1;
        }
        public static DateTime FirstDayOfYear(this DateTime value)
        {
            return new DateTime(value.Year, 1, 1);
        }
        public static DateTime LastDayOfYear(this DateTime value)
        {
            return new DateTime(value.Year, 12, 31);
        }
        public static int Clarion(this DateTime value)
        {
            DateTime origin = new DateTime(1800, 12, 28, 0, 0, 0);
            // Whole days since 1800-12-28, with any partial day dropped: 1800-12-29 18:00 gives 1,
            // and earlier dates give negative numbers.
            return (value - origin).Days;
        }
    }
}
