/*
 * Data contract for one session record with StartTime, StopTime and Ip. It adds usage figures in
 * the same free, non-free and WithoutDimention pattern as UsageDailyReportSO.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class UsagePPOEReportSO
    {
         [DataMember]
         public string StartTime { get; set; }
         [DataMember]
         public string StopTime { get; set; }
         [DataMember]
         public string Ip { get; set; }
         [DataMember]
         public string usageFree { get; set; }
         [DataMember]
         public string usageNonFree { get; set; }
         [DataMember]
         public string usageFreeWithoutDimention { get; set; }
         [DataMember]
         public string usageNonFreeWithoutDimention { get; set; }
         /// <summary>
         /// usage is stored on its own; nothing here checks it against usageFree plus usageNonFree.
         /// </summary>
         [DataMember]
         public string usage { get; set; }
         [DataMember]
         public string usageWithoutDimention { get; set; }
    }
}
