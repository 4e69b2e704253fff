/*
 * Spells a whole number as Persian words by walking its decimal digits from right to left in
 * groups of three. Each digit is looked up in a table chosen by its place in the group. A tens
 * digit of one joins the ones digit to form a teen word. Words are joined with the conjunction
 * string, and a scale word from Parts is added in front of each finished group when more digits
 * remain.
 */
using System;
using System.Text;

namespace brateLix.traffic.Common
{
    public static class Convertor
    {
        private static readonly string[] Ones = { "", "یک", "دو", "سه", "چهار", "پنج", "شش", "هفت", "هشت", "نه" };
        /// <summary>
        /// Tens leaves indexes 0 and 1 empty because ten to nineteen come from Teens instead.
        /// </summary>
        private static readonly string[] Tens = { "", "", "بیست", "سی", "چهل", "پنجاه", "شصت", "هفتاد", "هشتاد", "نود" };
        private static readonly string[] Hundreds = { "", "صد", "دویست", "سیصد", "چهارصد", "پانصد", "ششصد", "هفتصد", "هشتصد", "نهصد" };
        private static readonly string[] Teens = { "ده", "یازده", "دوازده", "سیزده", "چهارده", "پانزده", "شانزده", "هفده", "هجده", "نوزده" };
        private static readonly string[] Parts = { "", "هزار", "میلیون", "میلیارد", "هزار میلیارد" };

        public static string NumberToText(long number)
        {
            // Every zero digit maps to an empty table entry, so zero would otherwise give an empty
            // string.
            if (number == 0)
            {
                return "صفر";
            }

            string digits = number.ToString();
            var result = new StringBuilder();
            int index = digits.Length - 1;
            // order is the place within the current group (0 ones, 1 tens, 2 hundreds); group
            // counts the finished groups.
            int order = 0;
            int group = 0;

            while (index >= 0)
            {
                string part = Convert.ToString(digits[index]);

                // At the ones place with a one before it, both digits become one teen word and
                // order gets an extra step, so the next digit is read as hundreds.
                if (index != 0 && order == 0 && digits[index - 1] == '1')
                {
                    part = TwoDigitToText(digits.Substring(index - 1, 2));
                    result.Insert(0, part);
                    if (index - 1 != 0)
                    {
                        result.Insert(0, " و ");
                    }
                    index -= 2;
                    order++;
                }
                else
                {
                    part = DigitToText(part, order);
                    if (!part.IsNullOrEmpty())
                    {
                        result.Insert(0, part);
                        if (index != 0)
                        {
                            result.Insert(0, " و ");
                        }
                    }
                    index--;
                }

                // Example 2500: the zero ones and tens add nothing and 5 gives the hundreds word.
                // Digits remain, so the thousand word goes in front, and then 2 is read as ones.
                if (order == 2)
                {
                    group++;
                    if (index != -1)
                    {
                        int partIndex = group;
                        long groupValue = (long)Math.Pow(1000, group);
                        // When the next group up is all zeros, partIndex 0 picks the empty name,
                        // so 1000005 gets no thousand word but still gets the million word before
                        // its leading 1.
                        if (number >= groupValue * 1000 && number % (groupValue * 1000) / groupValue == 0)
                        {
                            partIndex = 0;
                        }
                        result.Insert(0, " " + PartsName(partIndex) + " ");
                    }
                    order = 0;
                }
                else
                {
                    order++;
                }
            }

            return result.ToString();
        }

        private static string PartsName(int part)
        {
            if (part < 0 || part >= Parts.Length)
            {
                return "";
            }
            return Parts[part];
        }

        /// <summary>
        /// Returns "" for anything other than one Latin digit, or for an order above 2;
        /// NumberToText skips empty words.
        /// </summary>
        private static string DigitToText(string digit, int order)
        {
            if (digit == null || digit.Length != 1 || !digit[0].IsLatinDigit())
            {
                return "";
            }

            int value = digit[0] - '0';
            switch (order)
            {
                case 0:
                    return Ones[value];
                case 1:
                    return Tens[value];
                case 2:
                    return Hundreds[value];
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only '1' followed by a digit gives a word, e.g. "17" selects Teens[7].
        /// </summary>
        private static string TwoDigitToText(string digits)
        {
            if (digits != null && digits.Length == 2 && digits[0] == '1' && digits[1].IsLatinDigit())
            {
                return Teens[digits[1] - '0'];
            }
            return "";
        }
    }
}
