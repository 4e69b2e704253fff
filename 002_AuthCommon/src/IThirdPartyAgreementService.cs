/*
 * WCF contract covering an authentication check, city and agreement lookups, a filtered and paged
 * customer search, and registration of personal or company customers under an agreement.
 */
using System;
using System.ServiceModel;

namespace AuthCommon
{
    [ServiceContract]
    public interface IThirdPartyAgreementService
    {
        [OperationContract]
        bool Authenticate();

        [OperationContract]
        CitySO[] FindAllCities();

        [OperationContract]
        ThirdParty.ThirdPartyAgreementSO[] FindThirdPartyAgreements();

        /// <summary>
        /// cityIds and rangePhone filter by city and phone, the two DateTime values bound the
        /// registration date, and firstResult and maxResult page the results.
        /// </summary>
        [OperationContract]
        ThirdParty.CustomerSO[] FindCustomers(int thirdPartyAgreementId, int[] cityIds, string rangePhone, DateTime registerFrom, DateTime registerTo, int firstResult, int maxResult);

        [OperationContract]
        ThirdParty.ThirdPartyRegisterResultSO RegisterPersonalCustomer(int agreementId, ThirdParty.ThirdPartyPersonalCustomerSO customer);

        [OperationContract]
        ThirdParty.ThirdPartyRegisterResultSO RegisterCompanyCustomer(int agreementId, ThirdParty.ThirdPartyCompanyCustomerSO customer);
    }
}
