/*
 * Data contract for one day's usage report: Date, ComputedDate and four usage figures, all
 * strings. The WithoutDimention fields sit beside usageFree and usageNonFree, and no relation
 * between them is enforced here.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class UsageDailyReportSO
    {
         [DataMember]
         public string Date { get; set; }
         [DataMember]
         public string ComputedDate { get; set; }
         [DataMember]
         public string usageFree { get; set; }
         [DataMember]
         public string usageNonFree { get; set; }
         [DataMember]
         public string usageFreeWithoutDimention { get; set; }
         [DataMember]
         public string usageNonFreeWithoutDimention { get; set; }
    }
}
