/*
 * Formats the gap between two times as a days, hours and minutes string.
 */
using System;

namespace AAACommon
{
    public class DateTimeHelper
    {
        public static string ToDuration(DateTime start, DateTime stop)
        {
            TimeSpan d = stop - start;
            string retVal = "";
            // Zero parts are skipped and seconds are dropped, so 90 seconds gives one minute, and
            // a gap under a minute, or a stop before start, gives an empty string.
            if (d.Days > 0)
                retVal = string.Format("{0} روز ", d.Days);
            if(d.Hours > 0)
                retVal += string.Format("{0} ساعت ", d.Hours);
            if(d.Minutes > 0)
                retVal += string.Format("{0} دقیقه ", d.Minutes);
            return retVal;
        }
    }
}
