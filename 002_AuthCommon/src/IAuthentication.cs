/*
 * WCF service contract for user accounts keyed either by username or by numeric customer id:
 * creating users, authenticating, checking and changing passwords or usernames, logging out, and
 * reading the audit trail. Authenticate and every operation that changes state carry clientIP and
 * userAgent alongside the data, while the check, count and find operations do not.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace AuthCommon
{
    [ServiceContract]
    public interface IAuthentication
    {
        [OperationContract]
        void CreateUser(int customerId, string userName, string password, string email, string clientIP, string userAgent);

        /// <summary>
        /// Same first two parameters as Authenticate below, but without a client IP or user agent.
        /// </summary>
        [OperationContract]
        UserInfo AuthenticateWithoutAudit(string usernameOrCustomerId, string password);
        
        [OperationContract]
        UserInfo Authenticate(string usernameOrCustomerId, string password, string clientIP, string userAgent);

        [OperationContract]
        bool CheckPassword(string username, string password);

        /// <summary>
        /// The ByCustomerId variants need distinct names because a WCF contract cannot expose two
        /// operations with the same name unless OperationContract sets Name.
        /// </summary>
        [OperationContract]
        bool CheckPasswordByCustomerId(int customerId, string password);

        [OperationContract]
        void ChangePassword(string username, string oldPassword, string newPassword, string clientIP, string userAgent);

        [OperationContract]
        void ChangePasswordByCustomerId(int customerId, string oldPassword, string newPassword, string clientIP, string userAgent);

        [OperationContract]
        string ResetPassword(string username, string clientIP, string userAgent);

        [OperationContract]
        void RecoverPassword(string username, string newPassword, string clientIP, string userAgent);

        [OperationContract]
        void RecoverPasswordByCustomerId(int customerId, string newPassword, string clientIP, string userAgent);

        [OperationContract]
        void LogOut(string username, string clientIP, string userAgent);

        [OperationContract]
        void AtenticateAudit(string username, string clientIP, string userAgent);

        [OperationContract]
        int CountAudits(string username);

        [OperationContract]
        int CountAuditsByCustomerId(int customerId);
        
        /// <summary>
        /// firstResult and maxResults select a page of results, and sortParams maps a string key to
        /// a bool for each entry, with their meaning set by the implementation. CountAudits gives
        /// the total for the same username.
        /// </summary>
        [OperationContract]
        CustomerAuthenticationAudit[] FindAudits(string username, int firstResult, int maxResults, Dictionary<string, bool> sortParams);

        [OperationContract]
        CustomerAuthenticationAudit[] FindAuditsByCustomerId(int customerId, int firstResult, int maxResults, Dictionary<string, bool> sortParams);

        [OperationContract]
        void ChangeUsernameByCustomerId(int customerId, string newUsername, string clientIP, string userAgent);

        [OperationContract]
        void ChangeUsernameAndPasswordByCustomerId(int customerId, string newUsername, string oldPassword, string newPassword, string clientIP, string userAgent);
    }
}
