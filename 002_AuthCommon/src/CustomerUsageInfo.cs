/*
 * Usage and credit as 64-bit kilobyte counts, plus the service name, for data-contract
 * serialization.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
    [DataContract]
    public class CustomerUsageInfo
    {
        [DataMember]
        public long UsageKB { get; set; }
        [DataMember]
        public long CreditKB { get; set; }
        [DataMember]
        public string ServiceName { get; set; }
    }
}
