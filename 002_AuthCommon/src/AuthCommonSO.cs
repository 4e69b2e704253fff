/*
 * Defines data contracts for subscriptions, call records, voice sessions, method timeouts and
 * locations. Each class keeps private fields and exposes them through get/set properties marked
 * [DataMember], so DataContractSerializer writes the properties, not the fields. Apart from the Id
 * properties of CitySO and StateSO and CitySO.State, every value is a string, so times, durations,
 * costs and dates pass through unparsed in whatever text form the producer used. No class
 * validates or converts its input; a value that is set is the value read back. CitySO nests a
 * StateSO, which is the only link between the types here.
 */
#region

using System.Runtime.Serialization;

#endregion

namespace AuthCommon
{
    /// <summary>
    /// Subscription record keyed by SubscriptionId and tied to AccountId; its three dates are
    /// strings, so comparing or sorting them means parsing them first in the producer's format.
    /// </summary>
    [DataContract]
    public class VoipSubscriptionSO
    {
        #region Fields

        /// <summary>
        /// These backing fields carry no [DataMember] attribute, so only the properties below form
        /// the contract, each under its property name.
        /// </summary>
        private string subscriptionId;
        private string accountId;
        private string serviceName;
        private string stateName;
        private string startDate;
        private string endDate;
        private string requestDate;

        #endregion

        #region Properties

        /// <summary>
        /// Member names on the wire default to the property names, so renaming a property here
        /// breaks any peer that still expects the old name.
        /// </summary>
        [DataMember]
        public string SubscriptionId
        {
            get { return subscriptionId; }
            set { subscriptionId = value; }
        }

        [DataMember]
        public string AccountId
        {
            get { return accountId; }
            set { accountId = value; }
        }

        [DataMember]
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        [DataMember]
        public string StateName
        {
            get { return stateName; }
            set { stateName = value; }
        }

        [DataMember]
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [DataMember]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        [DataMember]
        public string RequestDate
        {
            get { return requestDate; }
            set { requestDate = value; }
        }
        #endregion
    }

    /// <summary>
    /// One call record: the calling side (SourcePhoneNumber, SourceIPAddress), the called side
    /// (DestinationPhoneNumber, Country, Prefix), the timing and the cost, all held as text.
    /// </summary>
    [DataContract]
    public class CDRSO
    {
        #region Fields

        private string id;
        private string accountId;
        private string sourceIPAddress;
        private string startTime;
        private string stopTime;
        /// <summary>
        /// Kept as text apart from StartTime and StopTime; nothing here checks that it matches the
        /// difference between them.
        /// </summary>
        private string duration;
        private string destinationPhoneNumber;
        /// <summary>
        /// A string rather than a decimal, so no rounding or currency rules are applied on this
        /// side.
        /// </summary>
        private string cost;
        private string sourcePhoneNumber;
        private string country;
        private string prefix;

        #endregion

        #region Properties

        [DataMember]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string AccountId
        {
            get { return accountId; }
            set { accountId = value; }
        }

        [DataMember]
        public string SourceIPAddress
        {
            get { return sourceIPAddress; }
            set { sourceIPAddress = value; }
        }

        [DataMember]
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        [DataMember]
        public string StopTime
        {
            get { return stopTime; }
            set { stopTime = value; }
        }

        [DataMember]
        public string Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        [DataMember]
        public string DestinationPhoneNumber
        {
            get { return destinationPhoneNumber; }
            set { destinationPhoneNumber = value; }
        }

        [DataMember]
        public string Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        [DataMember]
        public string SourcePhoneNumber
        {
            get { return sourcePhoneNumber; }
            set { sourcePhoneNumber = value; }
        }

        [DataMember]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        [DataMember]
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        #endregion
    }

    /// <summary>
    /// Unlike VoipSubscriptionSO, this type names its status State and identifies the holder by
    /// Username rather than AccountId, so code that handles both kinds of subscription must map the
    /// two shapes separately.
    /// </summary>
    [DataContract]
    public class CallingCardSubscriptionSO
    {
        #region Fields

        private string subscriptionId;
        private string requestDate;
        private string startDate;
        private string endDate;
        private string serviceName;
        private string state;
        private string username;

        #endregion

        #region Properties

        [DataMember]
        public string SubscriptionId
        {
            get { return subscriptionId; }
            set { subscriptionId = value; }
        }

        [DataMember]
        public string RequestDate
        {
            get { return requestDate; }
            set { requestDate = value; }
        }

        [DataMember]
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        [DataMember]
        public string EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        [DataMember]
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        [DataMember]
        public string State
        {
            get { return state; }
            set { state = value; }
        }

        [DataMember]
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        #endregion
    }

    /// <summary>
    /// Carries no identifier of its own, so a session can only be tied to an account or
    /// subscription through the request or container it travels with.
    /// </summary>
    [DataContract]
    public class VoiceSessionSO
    {
        #region Fields

        private string disconnectTime;
        private string duration;
        private string connectTime;
        private string destinationPhone;
        private string country;
        private string amount;

        #endregion

        #region Properties

        [DataMember]
        public string DisconnectTime
        {
            get { return disconnectTime; }
            set { disconnectTime = value; }
        }

        [DataMember]
        public string Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        [DataMember]
        public string ConnectTime
        {
            get { return connectTime; }
            set { connectTime = value; }
        }

        [DataMember]
        public string DestinationPhone
        {
            get { return destinationPhone; }
            set { destinationPhone = value; }
        }

        [DataMember]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        [DataMember]
        public string Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        #endregion
    }

    /// <summary>
    /// Pairs an action name with a timeout, both as text; the class fixes no unit or format for
    /// Timeout, so readers must parse it themselves.
    /// </summary>
    [DataContract]
    public class MethodTimeoutsSO
    {
        #region Fields

        private string actionName;
        private string timeout;

        #endregion

        #region Properties

        [DataMember]
        public string ActionName
        {
            get { return actionName; }
            set { actionName = value; }
        }

        [DataMember]
        public string Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        #endregion
    }

    /// <summary>
    /// Holds a full StateSO rather than a state id; without reference preservation the serializer
    /// writes a separate copy of a shared StateSO under each city, and a null State goes out as a
    /// nil element.
    /// </summary>
    [DataContract]
    public class CitySO
    {
        #region Fields

        /// <summary>
        /// Reads 0 when never set or when an incoming message omits it, because no member here is
        /// marked IsRequired.
        /// </summary>
        private int id;
        private string name;
        private StateSO state;

        #endregion

        #region Properties

        [DataMember]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public StateSO State
        {
            get { return state; }
            set { state = value; }
        }

        #endregion
    }

    /// <summary>
    /// Plain id and name pair, also embedded whole inside each CitySO.
    /// </summary>
    [DataContract]
    public class StateSO
    {
        #region Fields

        private int id;
        private string name;

        #endregion

        #region Properties

        [DataMember]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion
    }
}
