/*
 * Data contract of traffic totals, usage, remaining amount, percent and login times, every one a
 * string. Property names serve as serialized element names, so their exact spelling and camelCase
 * are part of the contract.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
    [DataContract]
    public class TrafficSO
    {
        [DataMember]
        public string maximumTraffic { get; set; }
        [DataMember] 
        public string trafic { get; set; }
       [DataMember] 
        public string addedTraffic { get; set; }
        [DataMember]
        public string trafficSum { get; set; }
        [DataMember]
        public string trafficUsage { get; set; }
        [DataMember]
        public string remainingTraffic { get; set; }
        [DataMember]
        public string trafficUsagePercent { get; set; }
        [DataMember]
        public string lastLogin { get; set; }
        [DataMember]
        public string firstLogin { get; set; }
        /// <summary>
        /// This is a string rather than a bool, so callers must interpret whatever text the
        /// producer sends.
        /// </summary>
        [DataMember]
        public string hasCurrentConnection { get; set; }

    }
}
