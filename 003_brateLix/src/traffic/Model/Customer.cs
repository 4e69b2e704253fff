/*
 * Account summary as display-ready text: most fields carry Persian digits, and BillingPeriod holds
 * Persian words.
 */
namespace brateLix.traffic.Model
{
    public class Customer
    {
        public string FullFarsiName { get; set; }
        public string ServiceName { get; set; }
        public string Balance { get; set; }
        public string CustomerId { get; set; }
        public string IsEconomyService { get; set; }
        public string ServiceState { get; set; }
        public string ServiceRemainingDay { get; set; }
        public string LastSessionDate { get; set; }
        public string IpAddress { get; set; }
        public string BillingPeriod { get; set; }
    }
}
