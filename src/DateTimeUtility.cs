using System;

namespace POSRest
{
    /// <summary>
    /// First and last days of a week (Monday to Sunday), month and year, and the day as text.
    /// </summary>
    class DateTimeUtility
    {
        public DateTime FirstDayOfWeek(DateTime date)
        {
            int offset = ((int)date.DayOfWeek + 6) % 7;
            return date.Date.AddDays(-offset);
        }

        public DateTime LastDayOfWeek(DateTime date)
        {
            return FirstDayOfWeek(date).AddDays(6);
        }

        public DateTime FirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public DateTime LastDayOfMonth(DateTime date)
        {
            return FirstDayOfMonth(date).AddMonths(1).AddDays(-1);
        }

        public DateTime FirstDayOfYear(DateTime date)
        {
            return new DateTime(date.Year, 1, 1);
        }

        public DateTime LastDayOfYear(DateTime date)
        {
            return new DateTime(date.Year, 12, 31);
        }

        /// <summary>
        /// "Monday, 12/14/2026".
        /// </summary>
        public string getStringDay(DateTime date)
        {
            return date.DayOfWeek + ", " + date.ToString("MM/dd/yyyy");
        }
    }
}
