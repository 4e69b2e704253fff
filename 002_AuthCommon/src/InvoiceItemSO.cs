/*
 * Data contract for a single invoice line: description, quantity, prices, discount, taxes and
 * total, each held as a string. Nothing here checks that Total agrees with the other amounts or
 * that any value is numeric.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
    [DataContract]
    public class InvoiceItemSO
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Quantity { get; set; }
        [DataMember]
        public string UnitPrice { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string Discount { get; set; }
        [DataMember]
        public string Tax { get; set; }
        [DataMember]
        public string MunicipalityTax { get; set; }
        [DataMember]
        public string Vat { get; set; }
        [DataMember]
        public string Total { get; set; }
    }
}
