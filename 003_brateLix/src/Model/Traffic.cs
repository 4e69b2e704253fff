/*
 * Traffic figures as display text, with the totals already in Persian digits.
 */
namespace brateLix.Model
{
    public class Traffic
    {
        public string TrafficSum { get; set; }
        public string TrafficUsage { get; set; }
        public string RemainingTraffic { get; set; }
        public string TrafficUsagePercent { get; set; }
        public string HasCurrentConnection { get; set; }
    }
}
