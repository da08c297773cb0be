/*
 * Compares two DateTime values by calendar year or by calendar day, ignoring the time of day.
 */
using System;

namespace POSRest
{
    class Time_funcs
    {
        public Boolean checkYearsDifferent(DateTime date1, DateTime date2)
        {
            // Compares the four-digit year text, so 31 Dec and 1 Jan of the next year count as
            // different.
            string year1 = date1.ToString("yyyy");
            string year2 = date2.ToString("yyyy");
            if (year1 != year2)
                return (true);
            else
                return (false);
        }

        public int getDateDifferent(DateTime Date1, DateTime Date2)
        {   // return = -1: Date1 < Date2
            //        = 0:  Date1 = Date2
            //        = 1:  Date1 > Date2
            DateTime date1 = Date1.Date;
            // Time of day is dropped first, so 09:00 and 17:00 on the same day compare equal and
            // give 0.
            DateTime date2 = Date2.Date;

            int compareDate = DateTime.Compare(date1, date2);

            return compareDate;
        }
    }
}
