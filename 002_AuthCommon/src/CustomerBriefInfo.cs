/*
 * Data contract with a customer's name, company, contact details, numeric id and active flag; only
 * members marked DataMember are serialized. DataMember uses the property name by default, so
 * Usarname goes over the wire under exactly that spelling, and renaming it changes the contract.
 */
namespace AuthCommon
{
    [System.Runtime.Serialization.DataContract]
    public class CustomerBriefInfo
    {
        [System.Runtime.Serialization.DataMember]
        public string FirstName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string LastName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string CompanyName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Email { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string RangePhone { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Tel { get; set; }

        [System.Runtime.Serialization.DataMember]
        public int CustomerId { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool IsActive { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Usarname { get; set; }
    }
}
