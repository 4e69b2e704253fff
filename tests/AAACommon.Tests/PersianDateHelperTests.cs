using System;
using AAACommon;
using Xunit;

namespace AAACommon.Tests
{
    public class PersianDateHelperTests
    {
        // 2023-07-31 (a Monday) is 1402/05/09 in the Persian calendar.
        static readonly DateTime Day = new DateTime(2023, 7, 31, 14, 30, 0);

        [Fact]
        public void GregorianToPersianText()
        {
            Assert.Equal("1402/05/09", PersianDateHelper.DateTimeToPersian(Day));
            Assert.Equal("1402/05/09", PersianDateHelper.DateTimeToPersian((object)"2023-07-31"));
            Assert.Equal("02/05/09", PersianDateHelper.DateTimeToPersianWithShortYear(Day));
            Assert.Equal("02/05/09", PersianDateHelper.DateTimeToPersianWithShortYear((object)Day));
            Assert.Equal("1402/05/09 14:30", PersianDateHelper.DateTimeToPersianWithTime(Day));
            Assert.Equal("دو شـنبه 9 مرداد 1402", PersianDateHelper.DateTimeToPersianWithName(Day));
        }

        [Fact]
        public void UnconvertibleInputGivesEmptyText()
        {
            Assert.Equal("", PersianDateHelper.DateTimeToPersian(DateTime.MinValue));
            Assert.Equal("", PersianDateHelper.DateTimeToPersian((object)"not a date"));
            Assert.Equal("", PersianDateHelper.DateTimeToPersianWithShortYear((object)null));
        }

        [Theory]
        [InlineData("1402/05/09", 2023, 7, 31, 0, 0)]
        [InlineData("1402/5/9 14:30", 2023, 7, 31, 14, 30)]
        [InlineData("99/01/01", 2020, 3, 20, 0, 0)]
        [InlineData("02/05/09", 2023, 7, 31, 0, 0)]
        [InlineData("1403/12/30", 2025, 3, 20, 0, 0)]
        public void PersianTextToDateTime(string text, int y, int m, int d, int hh, int mm)
        {
            Assert.Equal(new DateTime(y, m, d, hh, mm, 0), PersianDateHelper.PersianToDateTime(text));
        }

        [Theory]
        [InlineData("1402/05")]
        [InlineData("1402/13/01")]
        [InlineData("1402/12/30")]
        [InlineData("1402/05/32 10:00")]
        [InlineData("1402/05/09 25:00")]
        public void InvalidPersianTextThrows(string text)
        {
            Assert.Throws<InvalidPersianDateException>(() => PersianDateHelper.PersianToDateTime(text));
            Assert.Null(PersianDateHelper.PersianToDateTimeNull(text));
        }

        [Fact]
        public void PersianToLongDateTimeReadsTheTime()
        {
            Assert.Equal(Day, PersianDateHelper.PersianToLongDateTime("1402/05/09 14:30"));
            Assert.Equal(Day.Date, PersianDateHelper.PersianToLongDateTime("1402/05/09"));
            Assert.Throws<Exception>(() => PersianDateHelper.PersianToLongDateTime("1402-05-09"));
        }

        [Theory]
        [InlineData(1, "فروردین")]
        [InlineData(12, "اسفند")]
        [InlineData(13, "")]
        public void MonthNames(int month, string name)
        {
            Assert.Equal(name, PersianDateHelper.ToPersianMonthName(month));
        }

        [Theory]
        [InlineData("1402/01/01", "1402/02/10", 1, 10, false)]
        [InlineData("1402/01/01", "1402/01/31", 1, 0, false)]
        [InlineData("1402/01/01", "1402/01/01", 0, 1, false)]
        [InlineData("1402/12/29", "1403/01/01", 0, 2, false)]
        [InlineData("1402/02/10", "1402/01/01", 1, 8, true)]
        public void Difference(string start, string end, int months, int days, bool negative)
        {
            PersianDateHelper.Span span = PersianDateHelper.Difference(
                PersianDateHelper.PersianToDateTime(start).AddHours(23), PersianDateHelper.PersianToDateTime(end));
            Assert.Equal(new[] { months, days }, new[] { span.Months, span.Days });
            Assert.Equal(negative, span.Negative);
        }

        [Fact]
        public void SpanText()
        {
            Assert.Equal("1 ماه  10 روز", new PersianDateHelper.Span { Months = 1, Days = 10 }.ToString());
            Assert.Equal("", new PersianDateHelper.Span().ToString());
        }

        [Fact]
        public void HourAndMinuteLists()
        {
            Assert.Equal(24, PersianDateHelper.GetHours().Count);
            Assert.Equal(new[] { 0, 23 }, new[] { PersianDateHelper.GetHours()[0], PersianDateHelper.GetHours()[23] });
            Assert.Equal(60, PersianDateHelper.GetMinutes().Count);
            Assert.Equal(new[] { 0, 59 }, new[] { PersianDateHelper.GetMinutes()[0], PersianDateHelper.GetMinutes()[59] });
        }
    }
}
