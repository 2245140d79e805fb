/*
 * Formats a date in the Persian calendar as zero-padded year/month/day. For example, 21 March 2021
 * gives "1400/01/01", and the invariant culture keeps the digits ASCII.
 */
using System;
using System.Globalization;

namespace PacketParser.Assistance
{
    public static class Calendar
    {
        /// <summary>
        /// The Persian (solar hijri) date, "yyyy/MM/dd".
        /// </summary>
        public static string MiladiToCalture(DateTime date)
        {
            var persian = new PersianCalendar();
            return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}",
                persian.GetYear(date), persian.GetMonth(date), persian.GetDayOfMonth(date));
        }
    }
}
