/*
 * Data contract for one financial entry. Every amount and date is a string, so the class does no
 * parsing or arithmetic and leaves formatting to whoever fills it.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class FinanceItemSO
    {
         [DataMember]
         public string AccountingDate { get; set; }
         [DataMember]
         public string Credit { get; set; }
         [DataMember]
         public string Debit { get; set; }
         [DataMember]
         public string Description { get; set; }
         [DataMember]
         public string InvoiceNumber { get; set; }
         [DataMember]
         public string PaymentNumber { get; set; }
        [DataMember]
         public string Amount { get; set; }
    }
}
