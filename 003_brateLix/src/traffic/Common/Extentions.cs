/*
 * Small string and char helpers: parsing wrappers over Convert, Persian-calendar date formatting,
 * and display text with Persian digits. ToReportNumber first separates letter-digit runs and then
 * splits the text into words. Words that start with a Latin letter are kept as they are, and the
 * rest go to toReportNumber, which swaps standalone Latin digits for Persian ones.
 */
using System;
using System.Globalization;
using System.Linq;

namespace brateLix.traffic.Common
{
    public static class Extentions
    {
        public static bool IsNullOrEmpty(this string str)
        {
            return String.IsNullOrEmpty(str);
        }

        public static int ToInt32(this string value)
        {
            return Convert.ToInt32(value);
        }

        public static bool ToBoolean(this string value)
        {
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Only 1 gives true; 0 and every other value give false.
        /// </summary>
        public static bool ToBoolean(this int value)
        {
            return value == 1 || value == 0 ? Convert.ToBoolean(value) : false;
        }

        public static DateTime ToDateTime(this string value)
        {
            return Convert.ToDateTime(value);
        }
        /// <summary>
        /// Parses the string with Convert.ToDateTime and prints the Persian year, month and day
        /// without zero padding, so month 1 prints as 1.
        /// </summary>
        public static string ToPersianDate(this string value)
        {
            PersianCalendar persianCalendar = new PersianCalendar();

            int year = persianCalendar.GetYear(value.ToDateTime());
            int month = persianCalendar.GetMonth(value.ToDateTime());
            int day = persianCalendar.GetDayOfMonth(value.ToDateTime());

            return String.Format("{0}/{1}/{2}", year, month, day);
        }

        public static string ToPersianDate(this DateTime value)
        {
            PersianCalendar persianCalendar = new PersianCalendar();

            int year = persianCalendar.GetYear(value);
            int month = persianCalendar.GetMonth(value);
            int day = persianCalendar.GetDayOfMonth(value);

            return String.Format("{0}/{1}/{2}", year, month, day);
        }

        /// <summary>
        /// Not an extension method; it normalises two letter variants and then converts digits.
        /// </summary>
        public static string ToReportString(string input)
        {
            var str = input.Replace('ك', 'ک')
                .Replace('ی', 'ي');

            return ToReportNumber(str);
        }

        /// <summary>
        /// Text is split on single spaces and empty words are dropped, so runs of spaces collapse
        /// to one. Example: "ADSL2 12" becomes "ADSL 2 12"; "ADSL" is kept, and "2" and "12" get
        /// Persian digits.
        /// </summary>
        public static string ToReportNumber(this string str)
        {
            str = separateLetterAndDigit(str);

            var arr = str.Split(' ');
            var lst = new System.Collections.Generic.List<string>();

            var pre = " ";
            foreach (var item in arr)
            {
                if (item.Length == 0)
                {
                    continue;
                }

                if (item[0].IsLatinLetter() || (item[0].IsLatinDigit() && pre[0].IsLatinLetter()))
                {
                    lst.Add(item);
                }
                else
                {
                    pre = toReportNumber(item);
                    lst.Add(pre);
                }
            }

            return String.Join(" ", lst.ToArray());
        }

        /// <summary>
        /// Converted digits no longer count as Latin digits, so a whole run such as "12" converts.
        /// A digit next to a Latin letter, or right after a digit left unconverted, stays Latin:
        /// "12a" gives a Persian 1 followed by a Latin "2a".
        /// </summary>
        private static string toReportNumber(string str)
        {
            var chars = str.ToArray();

            char pre = ' ';
            char post;

            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i].IsLatinDigit())
                {
                    if (i > 0)
                    {
                        pre = chars[i - 1];
                    }

                    if (i < chars.Length - 1)
                    {
                        post = chars[i + 1];
                    }
                    else
                    {
                        post = ' ';
                    }

                    if (!pre.IsLatinLetter() && !post.IsLatinLetter() && !pre.IsLatinDigit())
                    {
                        // Maps '0'..'9' (48..57) onto 1776..1785; e.g. '7' (55) becomes 1783.
                        chars[i] = Convert.ToChar(1776 + (chars[i] - 48));
                    }
                }
            }

            return new String(chars);

        }

        /// <summary>
        /// Puts a space between a Latin letter and a digit that follows it, e.g. "A1" becomes "A
        /// 1"; the extra i++ steps past the inserted space.
        /// </summary>
        private static string separateLetterAndDigit(string item)
        {
            if (item.Length == 0) return item;

            for (int i = 1; i < item.Length; i++)
            {
                if (item[i].IsLatinDigit() && item[i - 1].IsLatinLetter())
                {
                    item = item.Insert(i, " ");
                    i++;
                }
            }

            return item;
        }

        public static bool IsLatinDigit(this char ch)
        {
            return '0' <= ch && ch <= '9';
        }

        /// <summary>
        /// Only ASCII A-Z and a-z count; accented and Persian letters do not.
        /// </summary>
        public static bool IsLatinLetter(this char ch)
        {
            return ('a' <= ch && ch <= 'z') || ('A' <= ch && ch <= 'Z');
        }
    }
}
