/*
 * Carries one plan record: its city, deleted and hidden flags, description, name and quota
 * figures.
 */
namespace AAACommon.Dto
{
    public class PlanWSO
    {
        public long city_id { get; set; }
        public string city_name { get; set; }
        public bool deleted { get; set; }
        public string description { get; set; }
        public bool hidden { get; set; }
        public long id { get; set; }
        public string name { get; set; }
        public long quota_amount { get; set; }
        /// <summary>
        /// quota_type is a plain string, not the QuotaType enum, so its value isn't checked here.
        /// </summary>
        public string quota_type { get; set; }
        public long display_quota { get; set; }
    }
}
