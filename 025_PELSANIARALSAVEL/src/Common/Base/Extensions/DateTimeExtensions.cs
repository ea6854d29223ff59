using System;
using PELSANIA.RALSAVEL.Common.Base.Helpers;

namespace PELSANIA.RALSAVEL.Common.Base.Extensions
{
    /// <summary>
    /// Klasa rozszerzająca typ <see cref="DateTime"/>
    /// Opracowanie na podstawie: https://www.codeproject.com/Articles/32901/Useful-DateTime-extension-methods.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Zwraca datę ze zmienionym rokiem na określony w <paramref name="newYear"/>.
        /// </summary>
        public static DateTime ChangeYear(this DateTime dt, int newYear) 
            => dt.AddYears(newYear - dt.Year); 

        /// <summary>
        /// Zwraca datę ze zmienionym miesiącem na określony w <paramref name="month"/>.
        /// </summary>
        public static DateTime ChangeMonth(this DateTime dt, int month)
            => dt.AddMonths(month - dt.Month);

        /// <summary>
        /// Zwraca pierwszy dzień miesiąca z daty <paramref name="value"/>.
        /// </summary>
        public static DateTime FirstDayOfMonth(this DateTime value)
            => new DateTime(value.Year, value.Month, 1);

        /// <summary>
        /// Zwraca ostatni dzień miesiąca z daty <paramref name="value"/>.
        /// </summary>
        public static DateTime LastDayOfMonth(this DateTime value)
            => new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));

        /// <summary>
        /// Zwraca pierwszy dzień kwartału z daty <paramref name="value"/>.
        /// </summary>
        public static DateTime FirstDayOfQuarter(this DateTime value)
            => new DateTime(value.Year, 3 * value.Quarter() - 2, 1);

        /// <summary>
        /// Zwraca ostatni dzień kwartału z daty <paramref name="value"/>.
        /// </summary>
        public static DateTime LastDayOfQuarter(this DateTime value)
        {
            // Example: for 2024-05-10 this is 2024-04-01.
            var fdq = value.FirstDayOfQuarter();
            // Adding three months to the first day of the quarter gives the first day of the next
            // quarter, 2024-07-01 in this example.
            fdq = fdq.AddMonths(3);

            // One day back gives the quarter end, 2024-06-30, whatever the month length. The time
            // of day is dropped, because the quarter start is built from year and month only.
            return fdq.AddDays(-1);
        }

        /// <summary>
        /// Zwraca pierwszy miesiąc kwartału z daty <paramref name="value"/>.
        /// </summary>
        public static int FirstMonthOfQuarter(this DateTime value)
            => value.FirstDayOfQuarter().Month;

        /// <summary>
        /// Zwraca ostatni miesiąc kwartału z daty <paramref name="value"/>.
        /// </summary>
        public static int LastMonthOfQuarter(this DateTime value)
            => value.LastDayOfQuarter().Month;

        /// <summary>
        /// Zwraca kwartał z daty <paramref name="value"/>.
        /// </summary>
        public static int Quarter(this DateTime value)
            => (value.Month - 1)/3 + 1;

        /// <summary>
        /// Zwraca pierwszy dzień roku z daty <paramref name="value"/>.
        /// </summary>
        public static DateTime FirstDayOfYear(this DateTime value)
            => new DateTime(value.Year, 1, 1);

        /// <summary>
        /// Zwraca ostatni dzień roku z daty <paramref name="value"/>.
        /// </summary>
        public static DateTime LastDayOfYear(this DateTime value)
            => new DateTime(value.Year, 12, 31);

        /// <summary>
        /// Zwraca datę jako liczbę wyliczoną wg oznaczenia CDate.
        /// </summary>
        public static int ToClarionDate(this DateTime value)
            => ClarionDateConverterHelper.ToClarionDate(value).Value;

        /// <summary>
        /// Zwraca czas jako liczba wyliczona wg oznaczenia CTime.
        /// </summary>
        public static int GetClarionTime(this DateTime value)
            => ClarionTimeConverterHelper.ToClarionTime(value.TimeOfDay).Value;
    }
}
