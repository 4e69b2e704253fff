/*
 * WCF contract that validates a customer by id-or-username and password, and reads usage by
 * customer id.
 */
using System.ServiceModel;

namespace AuthCommon
{
    [ServiceContract]
    public interface IExtendedAuthentication
    {
        [OperationContract]
        CustomerBriefInfo GetValidCustomer(string customerIdOrUsername, string password);

        [OperationContract]
        CustomerUsageInfo GetCustomerUsage(int customerId);
    }
}
