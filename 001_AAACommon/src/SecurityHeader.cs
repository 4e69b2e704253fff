using System;
using System.Text;
using System.Web.Services.Protocols;



namespace AAACommon
{
    /// <summary>
    /// SOAP header that carries the calling operator's identity and roles with each web service
    /// call.
    /// </summary>
    public class SecurityHeader : SoapHeader
    {
        public int OperatorId;
        public string OperatorName;
        public Role[] Roles;
    }


    public class SecurityHelper
    {
        /// <summary>
        /// Returns the MD5 digest of the UTF-8 bytes as 32 lowercase hex characters; ASCII text
        /// gives the same bytes as in ASCII.
        /// </summary>
        public static string MD5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
    }

    /// <summary>
    /// IsAll presumably grants a whole domain type; Domains lists specific entries otherwise.
    /// </summary>
    public struct Domain
    {
        public string DomainType;
        public bool IsAll;
        public object[] Domains;
    }

    /// <summary>
    /// A named role together with the domains it is scoped to.
    /// </summary>
    public struct Role
    {
        public string RoleName;
        public Domain[] Domains;
    }
}
