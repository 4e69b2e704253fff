using System;
using System.IO;
using System.Xml.Serialization;
using AAACommon;
using AAACommon.Dto;
using AAACommon.Interface;
using Xunit;

namespace AAACommon.Tests
{
    public class CommonTests
    {
        [Theory]
        [InlineData(1, 2, 3, 0, "1 روز 2 ساعت 3 دقیقه ")]
        [InlineData(0, 1, 0, 0, "1 ساعت ")]
        [InlineData(0, 0, 1, 30, "1 دقیقه ")]
        [InlineData(0, 0, 0, 59, "")]
        [InlineData(-1, 0, 0, 0, "")]
        public void ToDuration(int days, int hours, int minutes, int seconds, string expected)
        {
            DateTime start = new DateTime(2023, 7, 31, 23, 50, 0);
            Assert.Equal(expected, DateTimeHelper.ToDuration(start, start.Add(new TimeSpan(days, hours, minutes, seconds))));
        }

        [Fact]
        public void FileLoggerWritesMessageAndExceptionChainIntoLogFolder()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "unit_" + DateTime.Today.ToString("yyyyMMdd") + ".log");
            File.Delete(file);

            FileLogger.Log("unit", "user {0} has {1} KB", "ali", 42);
            FileLogger.Log("unit", new InvalidOperationException("outer", new IOException("inner")));

            string text = File.ReadAllText(file);
            Assert.Contains(", user ali has 42 KB", text);
            Assert.Contains("Message: outer", text);
            Assert.Contains("Message: inner", text);
        }

        [Theory]
        [InlineData("", "d41d8cd98f00b204e9800998ecf8427e")]
        [InlineData("abc", "900150983cd24fb0d6963f7d28e17f72")]
        public void MD5Hash(string input, string hash)
        {
            Assert.Equal(hash, SecurityHelper.MD5Hash(input));
        }

        [Fact]
        public void MD5HashTellsPersianTextsOfOneLengthApart()
        {
            Assert.NotEqual(SecurityHelper.MD5Hash("سلام"), SecurityHelper.MD5Hash("درود"));
        }

        [Fact]
        public void SecurityHeaderTravelsAsSoapHeaderXml()
        {
            SecurityHeader header = new SecurityHeader { OperatorId = 7, OperatorName = "op", Roles = new[] {
                new Role { RoleName = "admin", Domains = new[] { new Domain { DomainType = "city", IsAll = false, Domains = new object[] { 21, "Mashhad" } } } } } };
            XmlSerializer serializer = new XmlSerializer(typeof(SecurityHeader));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, header);

            SecurityHeader copy = (SecurityHeader)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(7, copy.OperatorId);
            Assert.Equal("admin", copy.Roles[0].RoleName);
            Assert.Equal("city", copy.Roles[0].Domains[0].DomainType);
            Assert.Equal(new object[] { 21, "Mashhad" }, copy.Roles[0].Domains[0].Domains);
        }

        [Fact]
        public void ConstantCityGroupsAndQuotaTypes()
        {
            Assert.Equal(18, Constant.MazandaranCities.Length);
            Assert.Contains(186, Constant.MazandaranCities);
            Assert.Equal(new[] { 8, 31, 91, 13, 12, 152 }, Constant.PortiCities);
            Constant.PortiCities[0] = 0;
            Assert.Equal(8, Constant.PortiCities[0]);
            Assert.Equal("نامحدود", Constant.QuotaTypes["q_trm_none"]);
            Assert.Equal(4, Constant.QuotaTypes.Count);
        }

        [Theory]
        [InlineData(Constant.BandwidthGroup.None, 0)]
        [InlineData(Constant.BandwidthGroup.FUP, 6)]
        [InlineData(Constant.BandwidthGroup.Abuser, 9)]
        [InlineData(Constant.TrafficClass.All, 0)]
        [InlineData(Constant.TrafficClass.WelvebexLand, 7)]
        [InlineData(Constant.TrafficClass.Parent, 99)]
        [InlineData(Constant.TrafficType.Support, 5)]
        public void EnumValues(Enum value, int number)
        {
            Assert.Equal(number, Convert.ToInt32(value));
        }

        [Fact]
        public void ServiceInterfacesUseTheDtos()
        {
            Assert.Equal(typeof(SessionDto), typeof(IAAAService).GetMethod("GetOnlineSession").ReturnType);
            Assert.Equal(typeof(TrafficUsageDetailDto[]), typeof(IAAAService).GetMethod("FindUsageDetails").ReturnType);
            Assert.Equal(typeof(SecurityHeader), typeof(ISecuritySoapHeader).GetProperty("AuthorizationHeader").PropertyType);
        }
    }
}
