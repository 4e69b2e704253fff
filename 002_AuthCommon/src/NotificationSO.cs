/*
 * Data contract for a named notification with content and a FromDate and ToDate range. Both dates
 * are strings, so nothing here enforces their order.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class NotificationSO
    {
         [DataMember]
         public string Content { get; set; }
         [DataMember]
         public string FromDate { get; set; }
         [DataMember]
         public string Name { get; set; }
         [DataMember]
         public string ToDate { get; set; }
    }
}
