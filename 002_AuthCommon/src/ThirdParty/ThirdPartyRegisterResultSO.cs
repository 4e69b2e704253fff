/*
 * Data contracts for the third-party service: a registration result with customer id and username
 * plus message and exception text, and an agreement's id and title.
 */
using System.Runtime.Serialization;

namespace AuthCommon.ThirdParty
{
    [DataContract]
    public class ThirdPartyRegisterResultSO
    {
        [DataMember]
        public int CustomerId
        {
            get;
            set;
        }

        [DataMember]
        public string Username
        {
            get;
            set;
        }

        [DataMember]
        public string Message
        {
            get;
            set;
        }

        [DataMember]
        public string ExceptionData
        {
            get;
            set;
        }
    }

    /// <summary>
    /// FindThirdPartyAgreements returns these; ThirdPartyAgreementId is the kind of value that
    /// FindCustomers and the Register operations take as an agreement id.
    /// </summary>
    [DataContract]
    public class ThirdPartyAgreementSO
    {
        [DataMember]
        public int ThirdPartyAgreementId 
        {
            get;
            set;
        }

        [DataMember]
        public string Title 
        {
            get;
            set;
        }
    }
}
