using System;
using AuthCommon;
using Xunit;

namespace AuthCommon.Tests
{
    public class PersianDateHelperTests
    {
        // 2023-07-31 is 1402/05/09 in the Persian calendar.
        static readonly DateTime Day = new DateTime(2023, 7, 31, 9, 5, 0);

        [Fact]
        public void GregorianToPersianText()
        {
            Assert.Equal("1402/05/09", PersianDateHelper.DateTimeToPersian(Day));
            Assert.Equal("02/05/09", PersianDateHelper.DateTimeToPersianWithShortYear(Day));
            Assert.Equal("1402/05/09 09:05", PersianDateHelper.DateTimeToPersianWithTime((object)Day));
            Assert.Equal("02/05/09 09:05", PersianDateHelper.DateTimeToPersianWithShortYearAndTime(Day));
            Assert.Equal("", PersianDateHelper.DateTimeToPersianWithShortYear((object)null));
            Assert.Equal("", PersianDateHelper.DateTimeToPersianWithTime((object)"not a date"));
        }

        [Theory]
        [InlineData("1402/05/09 09:05", 1402)]
        [InlineData("1402/5/9 9:5", 1402)]
        [InlineData("02/05/09 09:05", 1402)]
        [InlineData("99/05/09 09:05", 1399)]
        public void PersianTextToDateTime(string text, int year)
        {
            Assert.Equal(PersianDateHelper.Persian.ToDateTime(year, 5, 9, 9, 5, 0, 0), PersianDateHelper.PersianToDateTime(text));
        }

        [Theory]
        [InlineData("1402/05")]
        [InlineData("1402/00/10")]
        [InlineData("1402/12/30")]
        public void InvalidPersianTextThrows(string text)
        {
            Assert.Throws<InvalidPersianDateException>(() => PersianDateHelper.PersianToDateTime(text));
            Assert.Null(PersianDateHelper.PersianToDateTimeNull(text));
        }

        [Fact]
        public void PersianToLongDateTimeReadsTheTime()
        {
            Assert.Equal(Day, PersianDateHelper.PersianToLongDateTime("1402/05/09 09:05"));
            Assert.Throws<Exception>(() => PersianDateHelper.PersianToLongDateTime("1402/05"));
        }

        [Fact]
        public void DayAndMonthNames()
        {
            Assert.Equal("دو شـنبه", PersianDateHelper.ToPersianDayName(Day));
            Assert.Equal("جــــمعه", PersianDateHelper.ToPersianDayName(Day.AddDays(4)));
            Assert.Equal("مرداد", PersianDateHelper.ToPersianMonthName(5));
            Assert.Throws<Exception>(() => PersianDateHelper.ToPersianMonthName(13));
        }

        [Theory]
        [InlineData("1402/01/01", "1402/01/01", 0, 1, false)]
        [InlineData("1401/11/15", "1403/01/20", 14, 6, false)]
        [InlineData("1402/03/05", "1402/01/01", 2, 3, true)]
        public void Difference(string start, string end, int months, int days, bool negative)
        {
            PersianDateHelper.Span span = PersianDateHelper.Difference(
                PersianDateHelper.PersianToDateTime(start), PersianDateHelper.PersianToDateTime(end).AddHours(20));
            Assert.Equal(new[] { months, days }, new[] { span.Months, span.Days });
            Assert.Equal(negative, span.Negative);
        }

        [Theory]
        [InlineData(14, 3, 12, "1 دوره و 2 ماه و 3 روز ")]
        [InlineData(12, 0, 12, "1 دوره ")]
        [InlineData(0, 5, 12, "5 روز ")]
        public void SpanTextInPeriods(int months, int days, int monthInPeriod, string text)
        {
            Assert.Equal(text, new PersianDateHelper.Span { Months = months, Days = days }.ToString(monthInPeriod));
        }

        [Fact]
        public void HourAndMinuteLists()
        {
            Assert.Equal(new[] { 0, 23, 24 }, new[] { PersianDateHelper.GetHours()[0], PersianDateHelper.GetHours()[23], PersianDateHelper.GetHours().Count });
            Assert.Equal(new[] { 0, 59, 60 }, new[] { PersianDateHelper.GetMinutes()[0], PersianDateHelper.GetMinutes()[59], PersianDateHelper.GetMinutes().Count });
        }
    }
}
