/*
 * Data contract for one payment serial with bank and branch names, used as the element type of
 * CustomerSummerizeInfoSO.PaymentSerials.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
    [DataContract]
    public class PaymentSerialWSO
    {
         [DataMember]
          public string BankName { get; set; }
         [DataMember]
         public string BranchName { get; set; }
         [DataMember]
         public string PaymentSerial { get; set; }
    }
}
