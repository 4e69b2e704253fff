/*
 * Data contract that summarizes one customer's account for serialization. It holds mostly strings,
 * plus numeric counters and a nested array of PaymentSerialWSO entries, which must itself be a
 * data contract for the whole object to serialize. No Order is set, so the serializer writes
 * members alphabetically, and moving properties in the source changes nothing on the wire.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
      [DataContract]
    public class CustomerSummerizeInfoSO
    {
          [DataMember]
          public string FullFarsiName { get; set; }
          [DataMember]
          public string IsEconomyService { get; set; }
          [DataMember]
          public string ServiceName { get; set; }
          [DataMember]
          public string ServiceState { get; set; }
          [DataMember]
          public string CustomerId { get; set; }
          [DataMember]
          public string Username { get; set; }
          /// <summary>
          /// Unlike most fields here, CreditKB and UsageKB are long values, not preformatted
          /// strings.
          /// </summary>
          [DataMember]
          public long CreditKB { get; set; }
          [DataMember]
          public long UsageKB { get; set; }
          [DataMember]
          public int ServiceRemainingDay { get; set; }
          [DataMember]
          public string Balance { get; set; }
          [DataMember]
          public PaymentSerialWSO[] PaymentSerials { get; set; }
          [DataMember]
          public string IpAddress { get; set; }
          [DataMember]
          public string LastSessionDate { get; set; }
          [DataMember]
          public string OfficeCSEmail { get; set; }
          [DataMember]
          public string OfficeSaleEmail { get; set; }
          [DataMember]
          public string OfficeCSPhone { get; set; }
          [DataMember]
          public string OfficeSalePhone { get; set; }


     
    }
}
