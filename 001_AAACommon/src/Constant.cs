/*
 * Static definitions shared across the system: two city-id groups, a policy keyword, a fixed city
 * id, enums for quota, bandwidth, traffic type and traffic class, and a map from quota keys to
 * display labels. Every member is static, so no instance or call order is needed.
 */
using System.Collections.Generic;

namespace AAACommon
{
    public class Constant
    {
        /// <summary>
        /// Each read builds a new array, so a caller that changes the result doesn't affect later
        /// reads.
        /// </summary>
        public static int[] MazandaranCities
        {
            get { return new [] { 108, 109, 110, 131, 132, 133, 134, 135, 137, 139, 140, 141, 142, 143, 144, 150, 155, 186 }; }
        }
        public static int[] PortiCities
        {
            get { return new [] { 8, 31, 91, 13, 12, 152 }; }
        }
        
        /// <summary>
        /// کلمه کلیدی نشات گرفته از سیاست های کیو تک
        /// </summary>
        public static readonly string NoServicePolicy = "nosp";
        public static readonly int MashhadCityId = 21;
        public enum QuotaType
        {
            All,
            /// <summary>
            /// None and Null are separate members, so code that checks one won't match the other.
            /// </summary>
            None,
            Art, // PeakHour            
            Eco, // OffPeakHour
            EcoFreeWeb,
            Null,
        }

        public enum BandwidthGroup
        {
            /// <summary>
            /// Zero is None, so an unset BandwidthGroup field reads as None.
            /// </summary>
            None = 0,
            Default_Level1 = 1,
            Level2 = 2,
            Level3 = 3,
            Level4 = 4,
            Level5 = 5,
            FUP = 6,
            EcoLimitedWeb = 7, // this bandwidth level is not exposed to customers
            Disabled = 8,
            Abuser = 9,
        }

        public enum TrafficType
        {
            PlanBase = 1,
            Purchased = 2,
            Gift = 3,
            Promotion = 4,
            Support = 5
        }

        /// <summary>
        /// Zero is All, so an unset TrafficClass field reads as All.
        /// </summary>
        public enum TrafficClass
        {
            /// <summary>
            /// if specified will be useful for only quota usages
            /// </summary>
            All = 0,
            Internet = 1,
            Iran = 2,
            CoHosting = 3,
            Hosting = 4,
            Welvebex = 5,
            Internal = 6,
            WelvebexLand = 7,
            /// <summary>
            /// Parent is set apart at 99, away from the run of 1 to 7.
            /// </summary>
            Parent = 99,
        }

        /// internal quotas will be determined based on quota types
        public static readonly Dictionary<string, string> QuotaTypes = new Dictionary<string, string>{
            {"q_trm_all", "محدود (کل روزهای هفته)" },
            {"q_trm_none", "نامحدود" },
            {"q_trm_peak", "ART" },
            {"q_trm_eco", "ECO" },
        };
    }
}
