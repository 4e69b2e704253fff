/*
 * Pairs the online session's identifier with its usage in kilobytes.
 */
namespace brateLix.traffic.Model
{
    public class Session
    {
        public string SessionId { get; set; }
        public long UsageKB { get; set; }
    }

}
