/*
 * Defines data contracts that describe customers. CustomerSO is a flat record that carries both
 * ids and names for state and city. ThirdPartyCustomerBaseSO holds the fields shared by two
 * derived shapes: ThirdPartyPersonalCustomerSO adds personal details, and
 * ThirdPartyCompanyCustomerSO adds company, manager and agent details. Each derived class
 * overrides IsCompany with a constant, so the object's type, not a stored flag, decides the
 * answer. By default DataContractSerializer writes base members first and derived members after
 * them, in alphabetical order within each class.
 */
#region

using System;
using System.Runtime.Serialization;

#endregion

namespace AuthCommon.ThirdParty
{
    /// <summary>
    /// Carries StateId/StateName and CityId/CityName side by side, so an id and its name can
    /// disagree; nothing here keeps them in step.
    /// </summary>
    [DataContract]
    public class CustomerSO
    {
        #region Fields

        private int stateId;
        private string stateName;
        private int cityId;
        private string cityName;
        private int customerId;
        private string username;
        private string customerName;
        private string rangePhone;
        private string serviceName;
        private string contractStatusName;
        private string address;
        /// <summary>
        /// A non-nullable DateTime, so an unset or missing value reads as DateTime.MinValue rather
        /// than null, and callers cannot tell an absent date from that value.
        /// </summary>
        private DateTime requestDate;
        private string fileNo;

        #endregion

        #region Properties
        [DataMember]
        public int StateId
        {
            get { return stateId; }
            set { stateId = value; }
        }
        [DataMember]
        public string StateName
        {
            get { return stateName; }
            set { stateName = value; }
        }
        [DataMember]
        public int CityId
        {
            get { return cityId; }
            set { cityId = value; }
        }
        [DataMember]
        public string CityName
        {
            get { return cityName; }
            set { cityName = value; }
        }
        [DataMember]
        public int CustomerId
        {
            get { return customerId; }
            set { customerId = value; }
        }

        [DataMember]
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        [DataMember]
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        [DataMember]
        public string RangePhone
        {
            get { return rangePhone; }
            set { rangePhone = value; }
        }

        [DataMember]
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        [DataMember]
        public string ContractStatusName
        {
            get { return contractStatusName; }
            set { contractStatusName = value; }
        }

        [DataMember]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        [DataMember]
        public DateTime RequestDate
        {
            get { return requestDate; }
            set { requestDate = value; }
        }

        [DataMember]
        public string FileNo
        {
            get { return fileNo; }
            set { fileNo = value; }
        }
        #endregion
    }

    /// <summary>
    /// Not abstract, so it can be created and sent as is, in which case IsCompany returns whatever
    /// was stored. It declares no [KnownType] attributes, so DataContractSerializer accepts a
    /// derived instance in a base-typed slot only if that derived type is supplied as a known type
    /// by other means.
    /// </summary>
    [DataContract]
    public class ThirdPartyCustomerBaseSO
    {
        #region Fields

        /// <summary>
        /// Read and written only by the base IsCompany accessors; on the derived types a set still
        /// stores a value here, but their getters never read it.
        /// </summary>
        private bool isCompany;
        private int cityId;
        /// <summary>
        /// Nullable, unlike CityId: null means no service was given, while CityId reads 0 when
        /// unset.
        /// </summary>
        private int? serviceId;
        private string rangePhone;
        private string address;
        private string email;
        private string faxNumber;
        private string zipCode;
        private string tradeCode;
        /// <summary>
        /// Describes the owner separately from the customer, together with OwnerSSN, OwnerName and
        /// OwnerFamily; nothing here ties it to IsCompany.
        /// </summary>
        private bool ownerIsCompany;
        private string ownerSSN;
        private string ownerName;
        private string ownerFamily;
        private string fileNo;

        #endregion

        #region Properties

        /// <summary>
        /// Virtual so that subclasses can pin the value; this base version returns the stored
        /// field.
        /// </summary>
        [DataMember]
        public virtual bool IsCompany
        {
            get { return isCompany; }
            set { isCompany = value; }
        }

        [DataMember]
        public int CityId
        {
            get { return cityId; }
            set { cityId = value; }
        }

        [DataMember]
        public int? ServiceId
        {
            get { return serviceId; }
            set { serviceId = value; }
        }

        [DataMember]
        public string RangePhone
        {
            get { return rangePhone; }
            set { rangePhone = value; }
        }

        [DataMember]
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        [DataMember]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        [DataMember]
        public string FaxNumber
        {
            get { return faxNumber; }
            set { faxNumber = value; }
        }

        [DataMember]
        public string ZipCode
        {
            get { return zipCode; }
            set { zipCode = value; }
        }

        [DataMember]
        public string TradeCode
        {
            get { return tradeCode; }
            set { tradeCode = value; }
        }

        [DataMember]
        public bool OwnerIsCompany
        {
            get { return ownerIsCompany; }
            set { ownerIsCompany = value; }
        }

        [DataMember]
        public string OwnerSSN
        {
            get { return ownerSSN; }
            set { ownerSSN = value; }
        }

        [DataMember]
        public string OwnerName
        {
            get { return ownerName; }
            set { ownerName = value; }
        }

        [DataMember]
        public string OwnerFamily
        {
            get { return ownerFamily; }
            set { ownerFamily = value; }
        }

        [DataMember]
        public string FileNo
        {
            get { return fileNo; }
            set { fileNo = value; }
        }

        #endregion
    }

    /// <summary>
    /// Individual customer; inherited fields such as TradeCode are still part of the contract and
    /// go out as null when unset.
    /// </summary>
    [DataContract]
    public class ThirdPartyPersonalCustomerSO : ThirdPartyCustomerBaseSO
    {
        #region Fields

        private string ssn;
        private string firstName;
        private string lastName;
        private string latinFirstName;
        private string latinLastName;
        /// <summary>
        /// A bool with no mapping defined in this class; an unset value serializes as false, the
        /// same as an explicit false.
        /// </summary>
        private bool gender;
        /// <summary>
        /// Defaults to DateTime.MinValue when unset, and that value is serialized like any real
        /// date.
        /// </summary>
        private DateTime birthday;
        /// <summary>
        /// An id with no lookup in this class; reads 0 when unset.
        /// </summary>
        private int educationId;
        private string occupation;
        private string personalPhone1;

        #endregion

        #region Properties

        /// <summary>
        /// Overrides only the getter, so the inherited setter still runs and writes the base field,
        /// but reads always return false; for example, setting IsCompany = true and reading it back
        /// yields false.
        /// </summary>
        [DataMember]
        public override bool IsCompany
        {
            get { return false; }
        }

        [DataMember]
        public string SSN
        {
            get { return ssn; }
            set { ssn = value; }
        }

        [DataMember]
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        [DataMember]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        [DataMember]
        public string LatinFirstName
        {
            get { return latinFirstName; }
            set { latinFirstName = value; }
        }

        [DataMember]
        public string LatinLastName
        {
            get { return latinLastName; }
            set { latinLastName = value; }
        }

        [DataMember]
        public bool Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        [DataMember]
        public DateTime Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        [DataMember]
        public int EducationId
        {
            get { return educationId; }
            set { educationId = value; }
        }

        [DataMember]
        public string Occupation
        {
            get { return occupation; }
            set { occupation = value; }
        }

        [DataMember]
        public string PersonalPhone1
        {
            get { return personalPhone1; }
            set { personalPhone1 = value; }
        }

        #endregion
    }

    /// <summary>
    /// Company customer: besides the native and Latin company names, it records a manager with an
    /// SSN and a separate agent with native and Latin names, a phone and a role.
    /// </summary>
    [DataContract]
    public class ThirdPartyCompanyCustomerSO : ThirdPartyCustomerBaseSO
    {
        #region Fields

        private string companyName;
        private string latinCompanyName;
        private string manager;
        private string managerSSN;
        private string agentFirstName;
        private string agentLastName;
        private string agentLatinFirstName;
        private string agentLatinLastName;
        private string agentPhone;
        private string nationalIdentifier;
        private string activity;
        /// <summary>
        /// Free text; this class enforces no fixed set of roles.
        /// </summary>
        private string agentRole;

        #endregion

        #region Properties

        /// <summary>
        /// Getter-only override that mirrors the personal type: reads always return true, whatever
        /// the inherited setter stored.
        /// </summary>
        [DataMember]
        public override bool IsCompany
        {
            get { return true; }
        }

        [DataMember]
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        [DataMember]
        public string LatinCompanyName
        {
            get { return latinCompanyName; }
            set { latinCompanyName = value; }
        }

        [DataMember]
        public string Manager
        {
            get { return manager; }
            set { manager = value; }
        }

        [DataMember]
        public string ManagerSSN
        {
            get { return managerSSN; }
            set { managerSSN = value; }
        }

        [DataMember]
        public string AgentFirstName
        {
            get { return agentFirstName; }
            set { agentFirstName = value; }
        }

        [DataMember]
        public string AgentLastName
        {
            get { return agentLastName; }
            set { agentLastName = value; }
        }

        [DataMember]
        public string AgentLatinFirstName
        {
            get { return agentLatinFirstName; }
            set { agentLatinFirstName = value; }
        }

        [DataMember]
        public string AgentLatinLastName
        {
            get { return agentLatinLastName; }
            set { agentLatinLastName = value; }
        }

        [DataMember]
        public string AgentPhone
        {
            get { return agentPhone; }
            set { agentPhone = value; }
        }

        [DataMember]
        public string NationalIdentifier
        {
            get { return nationalIdentifier; }
            set { nationalIdentifier = value; }
        }

        [DataMember]
        public string Activity
        {
            get { return activity; }
            set { activity = value; }
        }

        [DataMember]
        public string AgentRole
        {
            get { return agentRole; }
            set { agentRole = value; }
        }

        #endregion
    }
}
