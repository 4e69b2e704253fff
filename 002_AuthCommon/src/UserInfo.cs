/*
 * Data contract for an account: an optional CRM customer id, a username, a Guid user id, a
 * password and role names. Roles stays null unless set, so callers must not assume an empty array.
 */
using System;

namespace AuthCommon
{
    [System.Runtime.Serialization.DataContract]
    public class UserInfo
    {
        [System.Runtime.Serialization.DataMember]
        public int? CRMCustomerId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Username { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid UserId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string Password { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string[] Roles { get; set; }
    }
}
