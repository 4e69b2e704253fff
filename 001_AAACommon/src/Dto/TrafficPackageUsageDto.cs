/*
 * Pairs a TrafficClass value with a usage amount as plain settable properties, with no check on
 * the long's sign or range.
 */
using static AAACommon.Constant;

namespace AAACommon.Dto
{
    public class TrafficPackageUsageDto
    {
        private TrafficClass _TrafficClass;

        public TrafficClass TrafficClass
        {
            get { return _TrafficClass; }
            set { _TrafficClass = value; }
        }
        private long _UsageKB;

        public long UsageKB
        {
            get { return _UsageKB; }
            set { _UsageKB = value; }
        }

    }
}
