/*
 * Data contract carrying a customer's display details, service and billing state. Every member,
 * including CustomerId, Balance and the billing dates, is a string, so whoever fills or reads this
 * type does all formatting and parsing.
 */
using System.Runtime.Serialization;

namespace AuthCommon
{
    [System.Runtime.Serialization.DataContract]
    public class CustomerInfoSO
    {
        [System.Runtime.Serialization.DataMember]
        public string FirstName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string LastName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CompanyName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string FullFarsiName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string RangePhone { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Username { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ServiceName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Tel { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string BillingStartDate { get; set; }

        /// <summary>
        /// DataMember takes the property name as the wire name, so the lower-case billedUpto and
        /// isEconomyService appear that way in serialized data; renaming either changes the
        /// contract.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string billedUpto { get; set; }

        /// <summary>
        /// Balance and BalanceWithoutComma are independent strings, and nothing in this type keeps
        /// them consistent with each other.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Balance { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string BalanceWithoutComma { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string isEconomyService { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string BillingPeriod { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string State { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string PaymentAllowed { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string StateDescription { get; set; }

        /// <summary>
        /// Empty public constructor, so every member starts as null.
        /// </summary>
        public CustomerInfoSO()
        {
        }
    }
}
