/*
 * Holds sent, received and usage kilobytes for one traffic class; usage is stored, not computed.
 */
namespace AAACommon.Dto
{
    public class TrafficDetailsDto
    {
        public Constant.TrafficClass TrafficClass { get; set; }
        public long SendKB { get; set; }
        public long ReceiveKB { get; set; }
        public long UsageKB { get; set; }
    }
}
