/*
 * Converts between Gregorian DateTime values and Persian-calendar text of the form year/MM/DD with
 * an optional HH:mm time. It also supplies Persian weekday and month names, month-and-day spans
 * and hour and minute lists. All conversions go through one lazily created PersianCalendar. The
 * formatting methods swallow any exception and return an empty string, and their object overloads
 * run Convert.ToDateTime and delegate to the DateTime versions. The parsing methods throw instead,
 * except PersianToDateTimeNull, which turns every failure into null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

namespace AuthCommon
{
    public static class PersianDateHelper
    {
        private static PersianCalendar persian;

        /// <summary>
        /// Creates the shared PersianCalendar on first access; every method reaches the calendar
        /// through this property, never through the field.
        /// </summary>
        public static PersianCalendar Persian
        {
            get
            {
                if (persian == null) persian = new PersianCalendar();
                return persian;
            }
        }

        /// <summary>
        /// Writes a four-digit year and a zero-padded month and day: day 3 of month 5 in 1402 gives
        /// 1402/05/03. Any exception, such as a date before the calendar's supported range, yields
        /// an empty string.
        /// </summary>
        public static string DateTimeToPersian(DateTime date)
        {
            try
            {
                int year = Persian.GetYear(date);
                int month = Persian.GetMonth(date);
                int day = Persian.GetDayOfMonth(date);
                string s = string.Format("{0}/{1:D2}/{2:D2}", year, month, day);
                return s;
            }
            catch
            {
                return "";
            }
        }

     

        /// <summary>
        /// Same as DateTimeToPersian but drops the first two digits of the year, so 1402/05/03
        /// becomes 02/05/03.
        /// </summary>
        public static string DateTimeToPersianWithShortYear(DateTime date)
        {
            try
            {
                int year = Persian.GetYear(date);

                int month = Persian.GetMonth(date);
                int day = Persian.GetDayOfMonth(date);
                string s = string.Format("{0}/{1:D2}/{2:D2}", year.ToString().Substring(2), month, day);
                return s;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// For the object overloads, Convert.ToDateTime turns null into DateTime.MinValue, which
        /// lies before the PersianCalendar's supported range. A null argument therefore ends in an
        /// empty string, as does any value Convert cannot read.
        /// </summary>
        public static string DateTimeToPersianWithShortYear(object obj)
        {
            try
            {
                return DateTimeToPersianWithShortYear(Convert.ToDateTime(obj));
            }
            catch
            {
                return "";
            }
        }

        public static string DateTimeToPersian(object obj)
        {
            try
            {
                return DateTimeToPersian(Convert.ToDateTime(obj));
            }
            catch
            {
                return "";
            }
        }

        public static string DateTimeToPersianWithTime(object obj)
        {
            try
            {
                return DateTimeToPersianWithTime(Convert.ToDateTime(obj));
            }
            catch
            {
                return "";
            }
        }

        public static string DateTimeToPersianWithTime(DateTime date)
        {
            try
            {
                // The time uses a 24-hour clock and drops seconds, so 14:30:59 prints as 14:30.
                string time = date.ToString("HH:mm");

                int year = Persian.GetYear(date);

                int month = Persian.GetMonth(date);
                int day = Persian.GetDayOfMonth(date);
                string s = string.Format("{0}/{1:D2}/{2:D2} {3}", year, month, day, time);
                return s;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Combines the two-digit year with the HH:mm suffix, for example 02/05/03 14:30.
        /// </summary>
        public static string DateTimeToPersianWithShortYearAndTime(DateTime date)
        {
            try
            {
                string time = date.ToString("HH:mm");

                int year = Persian.GetYear(date);

                int month = Persian.GetMonth(date);
                int day = Persian.GetDayOfMonth(date);
                string s = string.Format("{0}/{1:D2}/{2:D2} {3}", year.ToString().Substring(2), month, day, time);
                return s;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Parses year/month/day with an optional space-separated time of one to four
        /// colon-separated parts (hour, minute, second, millisecond): 1402/05/10 14:30:15 gives
        /// hour 14, minute 30 and second 15. A part count other than three, or an out-of-range date
        /// or time, raises InvalidPersianDateException. A non-numeric part raises int.Parse's
        /// FormatException unchanged.
        /// </summary>
        public static DateTime PersianToDateTime(string persian)
        {
            string[] parts = persian.Split('/');
            if (parts.Length != 3)
            {
                throw new InvalidPersianDateException();
            }

            int year = int.Parse(parts[0]);
            // A two-digit year takes the calendar's century window (TwoDigitYearMax, 1410 by
            // default), e.g. "99" becomes 1399 and "02" 1402.
            if (year < 100) year = Persian.ToFourDigitYear(year);
            int month = int.Parse(parts[1]);
            int day = 0;
            int h = 0;
            int m = 0;
            int s = 0;
            int ms = 0;
            // A colon in the last slash-separated part means a time follows the day, separated by
            // a space.
            if (parts[2].Contains(":"))
            {
                string[] dayTime = parts[2].Split(' ');
                day = int.Parse(dayTime[0]);
                string[] times = persian.Split(' ')[1].Split(':');
                h = int.Parse(times[0]);
                if (times.Length > 1) m = int.Parse(times[1]);
                if (times.Length > 2) s = int.Parse(times[2]);
                if (times.Length > 3) ms = int.Parse(times[3]);
            }
            else
            {
                day = int.Parse(parts[2]);
            }

            // Only the calendar conversion is wrapped, so month 13 or day 32 surfaces as
            // InvalidPersianDateException.
            try
            {
                return Persian.ToDateTime(year, month, day, h, m, s, ms);
            }
            catch
            {
                throw new InvalidPersianDateException();
            }
        }

        /// <summary>
        /// Expects any time as exactly two hour digits, a colon and two minute digits, and never
        /// reads seconds. In 1402/05/10 14:30 the colon is at index 13, so the hour comes from
        /// index 11 and the minute from index 14. Remove(11) then leaves 1402/05/10 plus a trailing
        /// space, which int.Parse accepts as trailing white space. A wrong part count throws a
        /// plain Exception, and calendar range errors propagate unwrapped.
        /// </summary>
        public static DateTime PersianToLongDateTime(string persian)
        {
            int hour = 0;
            int minute = 0;
            int timeIndex = persian.IndexOf(":");

            if (timeIndex != -1)
            {
                hour = Convert.ToInt32(persian.Substring(timeIndex - 2, 2));
                minute = Convert.ToInt32(persian.Substring(timeIndex + 1, 2));
                persian = persian.Remove(timeIndex - 2);
            }

            string[] parts = persian.Split('/');
            if (parts.Length != 3)
            {
                throw new Exception("Invalid date specified");
            }

            int year = int.Parse(parts[0]);
            if (year < 100) year = Persian.ToFourDigitYear(year);
            int month = int.Parse(parts[1]);
            int day = int.Parse(parts[2]);

            return Persian.ToDateTime(year, month, day, hour, minute, 0, 0);
        }

        /// <summary>
        /// Returns null instead of throwing for any input PersianToDateTime rejects, including a
        /// null string.
        /// </summary>
        public static DateTime? PersianToDateTimeNull(string persian)
        {
            try
            {
                return PersianToDateTime(persian);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Steps back from now by the Persian day of the month minus one, so on day 15 it subtracts
        /// 14 days. The current time of day is kept, not reset to midnight.
        /// </summary>
        public static DateTime? GetFirstDayOfThisPersianMonth()
        {
            return DateTime.Now.AddDays(1 - Persian.GetDayOfMonth(DateTime.Now));
        }

        /// <summary>
        /// Returns the Persian name of the date's weekday
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToPersianDayName(DateTime dt)
        {
            // The weekday comes from DayOfWeek alone, so no calendar conversion is needed.
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Saturday:
                    return "شــــنبه";
                case DayOfWeek.Sunday:
                    return "یک شـنبه";
                case DayOfWeek.Monday:
                    return "دو شـنبه";
                case DayOfWeek.Tuesday:
                    return "سه شـنبه";
                case DayOfWeek.Wednesday:
                    return "چهار شنبه";
                case DayOfWeek.Thursday:
                    return "پنج شنبه";
                case DayOfWeek.Friday:
                    return "جــــمعه";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Converts a month number to its Persian name
        /// </summary>
        /// <param name="month"></param>
        /// <returns></returns>
        public static string ToPersianMonthName(int month)
        {
            // Numbers follow the Persian calendar, with 1 as the first month of the Persian year;
            // any value outside 1 to 12 throws.
            switch (month)
            {
                case 1:
                    return "فروردین";
                case 2:
                    return "اردیبهشت";
                case 3:
                    return "خرداد";
                case 4:
                    return "تیر";
                case 5:
                    return "مرداد";
                case 6:
                    return "شهریور";
                case 7:
                    return "مهر";
                case 8:
                    return "آبان";
                case 9:
                    return "آذر";
                case 10:
                    return "دی";
                case 11:
                    return "بهمن";
                case 12:
                    return "اسفند";
                default: throw new Exception("There are only 12 month (1-12)");

            }
        }

        /// <summary>
        /// Result of Difference: whole Persian months plus leftover days, with Negative set when
        /// the dates were given in reverse order. Neither ToString overload shows Negative.
        /// </summary>
        public struct Span
        {
            public int Months;
            public int Days;
            public bool Negative;

            public override string ToString()
            {
                string s = Months != 0 ? Months.ToString() + " ماه  " : "";
                s += Days != 0 ? Days.ToString() + " روز" : "";
                return s;
            }

            /// <summary>
            /// Groups months into periods of monthInPeriod months and joins the periods, remaining
            /// months and days with a Persian connector, skipping zero parts; 14 months with
            /// monthInPeriod 6 gives 2 periods and 2 months. When Months is zero or less no
            /// division runs; otherwise a monthInPeriod of zero throws DivideByZeroException.
            /// </summary>
            public string ToString(int monthInPeriod)
            {
                StringBuilder sbr = new StringBuilder();
                string next = "";
                int p = 0;
                int m = 0;
                if (Months > 0) { p = Months / monthInPeriod; m = Months % monthInPeriod; }
                if (p != 0)
                {
                    sbr.AppendFormat("{0} دوره ", p);
                    next = "و ";
                }
                if (m != 0)
                {
                    sbr.AppendFormat("{0}{1} ماه ", next, m);
                    next = "و ";
                }
                if (Days != 0) sbr.AppendFormat("{0}{1} روز ", next, Days);
                return sbr.ToString();
            }
        }

        /// <summary>
        /// Counts the span in Persian-calendar months and days, with times of day dropped and both
        /// ends included. For a start on the 1st of a 31-day Persian month and an end on its 31st,
        /// the end moves to the 1st of the next month. One month fits and two overshoot, so the
        /// result is 1 month and 0 days.
        /// </summary>
        public static Span Difference(DateTime start, DateTime end)
        {
            start = new DateTime(start.Year, start.Month, start.Day);
            end = new DateTime(end.Year, end.Month, end.Day);
            // Adding a day makes the end date count as a full day of the span.
            end = end.AddDays(1);
            Span res = new Span();
            if (start > end)
            {
                res.Negative = true;
                DateTime t = end;
                end = start;
                start = t;
            }
            // Increments Months until adding that many Persian months to start passes end, then
            // steps back one, so Months is the largest count that still fits. The leftover days
            // are measured from that point.
            do
            {
                res.Months++;
                DateTime probe = Persian.AddMonths(start, res.Months);
                if (probe > end) break;
            }
            while (true);
            res.Months--;
            DateTime top = Persian.AddMonths(start, res.Months);
            TimeSpan diff = end - top;
            res.Days = diff.Days;
            return res;
        }

        /// <summary>
        /// Hours 0 through 23 here and minutes 0 through 59 below, each as a new list on every
        /// call.
        /// </summary>
        public static List<int> GetHours()
        {
            List<int> hours = new List<int>();
            for (int i = 0; i < 24; i++)
            {
                hours.Add(i);
            }
            return hours;
        }
        public static List<int> GetMinutes()
        {
            List<int> minutes = new List<int>();
            for (int i = 0; i < 60; i++)
            {
                minutes.Add(i);
            }
            return minutes;
        }
    }
}
