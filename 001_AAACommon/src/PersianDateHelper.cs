/*
 * Converts between DateTime values and Persian calendar text through one shared PersianCalendar
 * instance. The formatting methods read year, month and day from that calendar, and every one of
 * them returns an empty string instead of throwing; the object overloads first pass the value
 * through Convert.ToDateTime. PersianToDateTime parses slash-separated text with an optional time,
 * PersianToDateTimeNull wraps it to yield null, and PersianToLongDateTime reads a fixed two-digit
 * HH:mm around the first colon. Difference counts whole Persian months and leftover days into a
 * Span, and the name lookups supply Persian day and month words.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AAACommon
{
    public static class PersianDateHelper
    {
        #region Properties
        /// <summary>
        /// Created on the first read of Persian and reused by every method after that.
        /// </summary>
        static PersianCalendar persian;

        public static PersianCalendar Persian
        {
            get
            {
                if (persian == null)
                    persian = new PersianCalendar();
                    
                return persian;
            }
        }

        #endregion

        #region Methods

        public static string DateTimeToPersian(DateTime date)
        {
            // Any exception becomes an empty string; DateTime.MinValue, for example, lies before
            // the calendar's supported range and so returns "".
            try
            {
                int PersianYear = Persian.GetYear(date);
                int PersianMonth = Persian.GetMonth(date);
                int PersianDay = Persian.GetDayOfMonth(date);

                // D2 pads only month and day, so Persian year 1402, month 5, day 9 gives
                // "1402/05/09".
                string PersianDate = String.Format("{0}/{1:D2}/{2:D2}", PersianYear, PersianMonth, PersianDay);
                return PersianDate;
            }
            catch { return ""; }
        }

        public static string DateTimeToPersianWithShortYear(DateTime date)
        {
            try
            {
                int PersianYear = Persian.GetYear(date);
                int PersianMonth = Persian.GetMonth(date);
                int PersianDay = Persian.GetDayOfMonth(date);

                // Substring(2) drops the first two year digits, so 1402/05/09 becomes "02/05/09".
                string PersianDate = String.Format("{0}/{1:D2}/{2:D2}", PersianYear.ToString().Substring(2), PersianMonth, PersianDay);
                return PersianDate;
            }
            catch { return ""; }
        }

        public static string DateTimeToPersianWithShortYear(Object obj)
        {
            try
            {
                // A null obj converts to DateTime.MinValue, which the inner call turns into "";
                // text that cannot be read as a date throws and ends up in this catch.
                return DateTimeToPersianWithShortYear(Convert.ToDateTime(obj));
            }
            catch { return ""; }
        }

        public static string DateTimeToPersianWithName(DateTime date)
        {
            try
            {
                string PersianDayName = ToPersianDayName(date);
                int PersianYear = Persian.GetYear(date);
                string PersianMonthName = ToPersianMonthName(Persian.GetMonth(date));
                int PersianDay = Persian.GetDayOfMonth(date);

                // Gives the day name, the unpadded day, the month name, then the year; D2 has no
                // effect on a four-digit year.
                string PersianDate = String.Format("{0} {1} {2} {3:D2}", PersianDayName, PersianDay, PersianMonthName, PersianYear);
                return PersianDate;
            }
            catch { return ""; }
        }

        public static string DateTimeToPersian(Object obj)
        {
            try
            {
                return DateTimeToPersian(Convert.ToDateTime(obj));
            }
            catch { return ""; }
        }

        public static string DateTimeToPersianWithTime(DateTime date)
        {
            try
            {
                // Hour and minute are taken from the DateTime itself, in 24-hour form, because the
                // time of day is the same in both calendars.
                string PersianHourMin = date.ToString("HH:mm");
                int PersianYear = Persian.GetYear(date);
                int PersianMonth = Persian.GetMonth(date);
                int PersianDay = Persian.GetDayOfMonth(date);

                string PersianDate = String.Format("{0}/{1:D2}/{2:D2} {3}", PersianYear, PersianMonth, PersianDay, PersianHourMin);
                return PersianDate;
            }
            catch { return ""; }
        }

        /// <summary>
        /// Parsing errors from int.Parse pass out as FormatException; only a wrong slash count or
        /// values the calendar rejects become InvalidPersianDateException.
        /// </summary>
        public static DateTime PersianToDateTime(string persian)
        {
            string[] parts = persian.Split('/');
            if (parts.Length != 3)
            {
                throw new InvalidPersianDateException();
            }

            int year = int.Parse(parts[0]);
            // Two-digit years take the calendar's century window (TwoDigitYearMax, 1410 by
            // default), so "02/05/09" becomes 1402 and "99/01/01" 1399.
            if (year < 100)
                year = Persian.ToFourDigitYear(year);
            int month = int.Parse(parts[1]);

            int day = 0;
            int hh = 0;
            int mm = 0;
            int ss = 0;
            int ms = 0;

            // A time counts only when the third part holds a colon. "1402/05/09 14:30" gives day
            // 9, hh 14 and mm 30, while ss and ms stay 0. "1402/05/09 10" has no colon, so
            // int.Parse("09 10") throws.
            if (parts[2].Contains(":"))
            {
                string[] dayTime = parts[2].Split(' ');
                day = int.Parse(dayTime[0]);

                // Takes the time from the whole string after its first space, not from the third
                // part.
                string time = persian.Split(' ')[1];
                string[] times = time.Split(':');
                hh = int.Parse(times[0]);
                if (times.Length > 1)
                    mm = int.Parse(times[1]);
                if (times.Length > 2)
                    ss = int.Parse(times[2]);
                if (times.Length > 3)
                    ms = int.Parse(times[3]);
            }

            else
            {
                day = int.Parse(parts[2]);
            }


            try
            {
                // Out-of-range values such as month 13 or day 32 come back as
                // InvalidPersianDateException rather than the calendar's own exception.
                return Persian.ToDateTime(year, month, day, hh, mm, ss, ms);
            }
            catch
            {
                throw new InvalidPersianDateException();
            }
        }

        /// <summary>
        /// Expects two digits on each side of the first colon. "1402/05/09 14:30" reads hh 14 and
        /// mm 30, then cuts the text to "1402/05/09 "; int.Parse accepts the trailing space.
        /// Seconds are never read, and a colon before index 2 makes Substring throw.
        /// </summary>
        public static DateTime PersianToLongDateTime(string persian)
        {
            int hh = 0;
            int mm = 0;

            int tIndex = persian.IndexOf(":");
            if (tIndex != -1)
            {
                hh = Convert.ToInt32(persian.Substring(tIndex - 2, 2));
                mm = Convert.ToInt32(persian.Substring(tIndex + 1, 2));

                // Remove Time Part
                persian = persian.Remove(tIndex - 2);
            }

            string[] dateParts = persian.Split('/');
            if (dateParts.Length != 3)
            {
                // This is a plain Exception, so code that catches only InvalidPersianDateException
                // does not catch it, even though the message is the same.
                throw new Exception("Invalid date specified");
            }

            // The two-digit year rule matches PersianToDateTime: years under 100 go through
            // ToFourDigitYear.
            int year = int.Parse(dateParts[0]);
            if (year < 100)
                year = Persian.ToFourDigitYear(year);
            int month = int.Parse(dateParts[1]);
            int day = int.Parse(dateParts[2]);

            return Persian.ToDateTime(year, month, day, hh, mm, 0, 0);
        }

        /// <summary>
        /// Every failure of PersianToDateTime gives null, including a null string, which throws on
        /// Split.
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

        public static DateTime? GetFirstDayOfThisPersianMonth()
        {
            // Goes back day-of-month minus one days and keeps the current time of day; on Persian
            // day 9 it steps back 8 days, and the result is never null.
            return DateTime.Now.AddDays(1 - Persian.GetDayOfMonth(DateTime.Now));
        }

        public static string ToPersianDayName(DateTime dt)
        {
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
        /// Numbers outside 1 to 12 give an empty string.
        /// </summary>
        public static string ToPersianMonthName(int month)
        {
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
                default:
                    return string.Empty;
            }
        }

        public static Span Difference(DateTime start, DateTime end)
        {
            // Both ends drop their time of day, and end moves one day later so the last day is
            // counted. From 1402/01/01 to 1402/02/15, end becomes 1402/02/16.
            start = new DateTime(start.Year, start.Month, start.Day);
            end = new DateTime(end.Year, end.Month, end.Day);
            end = end.AddDays(1);

            Span output = new Span();
            if (start > end)
            {
                output.Negative = true;
                DateTime temp = end;
                end = start;
                start = temp;
            }

            DateTime probe;
            // Steps whole Persian months from start until the probe passes end, then backs off
            // one. In the example, one month reaches 1402/02/01, which is within end, and two
            // months reach 1402/03/01, which is past it, so Months is 1.
            do
            {
                output.Months++;
                probe = Persian.AddMonths(start, output.Months);
            } while (probe <= end);

            output.Months--;
            probe = Persian.AddMonths(start, output.Months);

            // The remainder is whole days from the last month boundary: 1402/02/16 minus
            // 1402/02/01 gives Days 15.
            output.Days = (end - probe).Days;
            return output;
        }

        /// <summary>
        /// Yields 0 to 23.
        /// </summary>
        public static List<int> GetHours() {
            List<int> hours = new List<int>();
            for (int i = 0; i < 24; i++) {
                hours.Add(i);
            }
            return hours;
        }

        /// <summary>
        /// Yields 0 to 59.
        /// </summary>
        public static List<int> GetMinutes() {
            List<int> minutes = new List<int>();
            for (int i = 0; i < 60; i++) {
                minutes.Add(i);
            }
            return minutes;
        }

        #endregion

        #region Span

        /// <summary>
        /// Months and Days hold magnitudes only; direction is kept in Negative.
        /// </summary>
        public struct Span
        {
            public int Months;
            public int Days;
            public bool Negative;

            public override string ToString()
            {
                // Zero parts are left out and Negative is ignored, so a zero span prints as "".
                string res = (Months != 0) ? Months.ToString() + " ماه  " : "";
                res += (Days != 0) ? Days.ToString() + " روز" : "";
                return res;
            }
        }

        #endregion
    }

    #region InvalidPersianDateException

    /// <summary>
    /// PersianToDateTime throws this type, and PersianToDateTimeNull catches it.
    /// </summary>
    public class InvalidPersianDateException : Exception
    {
        public InvalidPersianDateException()
            : base("Invalid date specified")
        { }
    }

    #endregion
}
