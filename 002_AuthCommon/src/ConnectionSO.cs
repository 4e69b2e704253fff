/*
 * Serializable data contract of four string connection fields. Each property's name is its
 * serialized element name, so renaming one breaks clients.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
     [DataContract]
    public class ConnectionSO
    {
         [DataMember]
         public string DynamicIpAddress { get; set; }
         [DataMember]
         public string FirstLogin { get; set; }
         [DataMember]
         public string LastLogin { get; set; }
         [DataMember]
         public string BilleduptoDate { get; set; }
    }
}
