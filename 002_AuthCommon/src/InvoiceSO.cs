/*
 * Data contract for an invoice header, with number, dates, amounts and prior balances all as
 * strings. It has no InvoiceItemSO collection, so invoice lines are not nested inside it.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class InvoiceSO
    {
         [DataMember]
         public string InvoiceNumber { get; set; }
         [DataMember]
         public string InvoiceDate { get; set; }
         [DataMember]
         public string DueDate { get; set; }
         [DataMember]
         public string Discount { get; set; }
         [DataMember]
         public string Total { get; set; }
         [DataMember]
         public string PaymentAmount { get; set; }
         [DataMember]
         public string PriorDebit { get; set; }
         [DataMember]
         public string PriorCredit { get; set; }
    }
}
