/*
 * Data contract for one subscription record, with identifiers, request, start and end dates, and
 * service and state names, all as strings.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class KasperskySubscriptionSO
    {
         [DataMember]
         public string Id { get; set; }
         [DataMember]
         public string UniqueSubscriptionId { get; set; }
         [DataMember]
         public string RequestDate { get; set; }
         [DataMember]
         public string StartDate { get; set; }
         [DataMember]
         public string EndDate { get; set; }
         [DataMember]
         public string ServiceName { get; set; }
         [DataMember]
         public string StateName { get; set; }
         /// <summary>
         /// The activation code is carried as given; nothing in this class decrypts or validates
         /// it.
         /// </summary>
         [DataMember]
         public string EncryptedActivationCode { get; set; }
    }
}
