using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel.Description;
using AuthCommon;
using Xunit;

namespace AuthCommon.Tests
{
    public class ContractTests
    {
        [Theory]
        [InlineData(0, "کاربر مورد نظر یافت نشد")]
        [InlineData(1, "رمز وارد شده صحیح نمی باشد")]
        [InlineData(2, "نام کاربری/ رمز وارد شده صحیح نمی باشد")]
        [InlineData(3, "کلید معتبر نمی باشد")]
        [InlineData(4, "خطا در تغییر فرمت پسورد")]
        [InlineData(5, "خطا در ایجاد کاربر")]
        [InlineData(6, "خطای امنیتی نا مشخص")]
        public void SecurityExceptionMessagePerType(int type, string message)
        {
            SecurityException ex = new SecurityException((Enums.ExceptionType)type);
            Assert.Equal(message, ex.Message);
            Assert.Equal(message, ex.ToString());
            Assert.Equal(message + " user1", new SecurityException((Enums.ExceptionType)type, "user1").Message);
        }

        [Fact]
        public void IdentityModelExceptionsKeepMessageAndInnerAcrossSerialization()
        {
            IdentityModelException ex = new ClaimNotFoundException("no claim", new ArgumentException("inner"));
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, ex);
            stream.Position = 0;

            IdentityModelException copy = Assert.IsType<ClaimNotFoundException>(formatter.Deserialize(stream));
            Assert.Equal("no claim", copy.Message);
            Assert.Equal("inner", copy.InnerException.Message);
            Assert.IsAssignableFrom<IdentityModelException>(new ClaimSetNotFoundException());
            Assert.Equal("Invalid date specified", new InvalidPersianDateException().Message);
        }

        [Fact]
        public void IServicesIsAServiceContractWithAuthenticate()
        {
            ContractDescription contract = ContractDescription.GetContract(typeof(IServices));
            OperationDescription op = contract.Operations.Find("Authenticate");
            Assert.Equal("http://tempuri.org/IServices/Authenticate", op.Messages[0].Action);
            Assert.Equal(typeof(bool), op.SyncMethod.ReturnType);
            Assert.Equal(typeof(IServices).GetMethods().Length, contract.Operations.Count);
        }

        [Fact]
        public void DataContractRoundTrip()
        {
            CustomerSummerizeInfoSO info = new CustomerSummerizeInfoSO { FullFarsiName = "علی", CreditKB = 1048576, ServiceRemainingDay = 12,
                PaymentSerials = new[] { new PaymentSerialWSO { BankName = "Melli", PaymentSerial = "123" } } };
            CustomerSummerizeInfoSO copy = RoundTrip(info);
            Assert.Equal("علی", copy.FullFarsiName);
            Assert.Equal(1048576, copy.CreditKB);
            Assert.Equal(12, copy.ServiceRemainingDay);
            Assert.Equal("123", copy.PaymentSerials.Single().PaymentSerial);
            Assert.Equal("5000", RoundTrip(new TrafficSO { trafic = "5000" }).trafic);
        }

        static T RoundTrip<T>(T value)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, value);
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }
    }
}
