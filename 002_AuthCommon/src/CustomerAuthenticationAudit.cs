/*
 * Data contract for one authentication audit record: when it happened, the client address and user
 * agent, and the audit type given both as a numeric id and as text. CustomerId is nullable, so a
 * record can exist with no customer attached.
 */
using System;

namespace AuthCommon
{
    [System.Runtime.Serialization.DataContract]
    public class CustomerAuthenticationAudit
    {
        [System.Runtime.Serialization.DataMember]
        public int Id { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int? CustomerId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public DateTime AuditTime { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ClientIp { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string UserAgent { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int CustomerAuthenticationAuditTypeId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CustomerAuthenticationAuditType { get; set; }

    }
}
