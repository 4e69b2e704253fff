/*
 * WCF contract covering an authentication check, customer base and summary info, notifications,
 * traffic and connection usage, invoices and finance items, mobile and tray app versions, and
 * Kaspersky, VoIP and calling-card subscriptions with their last-month reports. Most operations
 * take no parameters, so the customer they serve is not carried in the call's arguments. Every
 * operation spells out its SOAP Action and ReplyAction under the tempuri.org namespace, and both
 * ends must use these strings exactly.
 */
using System;

namespace AuthCommon
{
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IServices
    {
        
        /// <summary>
        /// Because Action is given explicitly, renaming a C# method here leaves the SOAP action
        /// string unchanged, while editing the string breaks callers that still send the old one.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/Authenticate", ReplyAction="http://tempuri.org/IServices/AuthenticateResponse")]
        bool Authenticate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetCustomerBaseInfo", ReplyAction="http://tempuri.org/IServices/GetCustomerBaseInfoResponse")]
        CustomerInfoSO GetCustomerBaseInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetCustomerSummerizeInfo", ReplyAction="http://tempuri.org/IServices/GetCustomerSummerizeInfoResponse")]
        CustomerSummerizeInfoSO GetCustomerSummerizeInfo();
        
        /// <summary>
        /// Takes no limit or date, whereas FindNotificationsFrom below narrows by a start date.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/FindTopNotifications", ReplyAction="http://tempuri.org/IServices/FindTopNotificationsResponse")]
        NotificationSO[] FindTopNotifications();
        
        /// <summary>
        /// The start date travels as a plain string, so its format is an agreement between client
        /// and service that the contract does not enforce.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/FindNotificationsFrom", ReplyAction="http://tempuri.org/IServices/FindNotificationsFromResponse")]
        NotificationSO[] FindNotificationsFrom(string fromDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/CaclulateUserTrafics", ReplyAction="http://tempuri.org/IServices/CaclulateUserTraficsResponse")]
        TrafficSO CaclulateUserTrafics();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetPPOEReport", ReplyAction="http://tempuri.org/IServices/GetPPOEReportResponse")]
        UsagePPOEReportSO[] GetPPOEReport();
        
        /// <summary>
        /// GetPPOEReport returns an array of report rows, while this returns a single
        /// UsagePPOEReportSO of the same type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetOnlineUsage", ReplyAction="http://tempuri.org/IServices/GetOnlineUsageResponse")]
        UsagePPOEReportSO GetOnlineUsage();
        
        /// <summary>
        /// This and GetOnlineSession both return SessionDto from the AAACommon.Dto namespace rather
        /// than one of the unqualified SO types used elsewhere in this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetOnlineUsageWithDetails", ReplyAction="http://tempuri.org/IServices/GetOnlineUsageWithDetailsResponse")]
        AAACommon.Dto.SessionDto GetOnlineUsageWithDetails();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetOnlineSession", ReplyAction="http://tempuri.org/IServices/GetOnlineSessionResponse")]
        AAACommon.Dto.SessionDto GetOnlineSession();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetUsageDailyReport", ReplyAction="http://tempuri.org/IServices/GetUsageDailyReportResponse")]
        UsageDailyReportSO[] GetUsageDailyReport();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetConnectionData", ReplyAction="http://tempuri.org/IServices/GetConnectionDataResponse")]
        ConnectionSO GetConnectionData();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetLastInvoice", ReplyAction="http://tempuri.org/IServices/GetLastInvoiceResponse")]
        InvoiceSO GetLastInvoice();
        
        /// <summary>
        /// Returns InvoiceItemSO rows in a call separate from GetLastInvoice's single InvoiceSO.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetLastInvoiceDetail", ReplyAction="http://tempuri.org/IServices/GetLastInvoiceDetailResponse")]
        InvoiceItemSO[] GetLastInvoiceDetail();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetFinanceItems", ReplyAction="http://tempuri.org/IServices/GetFinanceItemsResponse")]
        FinanceItemSO[] GetFinanceItems();
        
        /// <summary>
        /// Version and path come back as plain strings; the contract sets no format for comparing
        /// versions.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetCurrentMobileAppVersion", ReplyAction="http://tempuri.org/IServices/GetCurrentMobileAppVersionResponse")]
        string GetCurrentMobileAppVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetMobileAppPath", ReplyAction="http://tempuri.org/IServices/GetMobileAppPathResponse")]
        string GetMobileAppPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetKasperskySubscriptions", ReplyAction="http://tempuri.org/IServices/GetKasperskySubscriptionsResponse")]
        KasperskySubscriptionSO[] GetKasperskySubscriptions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetVoipSubscriptions", ReplyAction="http://tempuri.org/IServices/GetVoipSubscriptionsResponse")]
        VoipSubscriptionSO[] GetVoipSubscriptions();
        
        /// <summary>
        /// Takes an accountId string, the only VoIP operation that names the account it reports on;
        /// no date range is passed in.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetVoipCallReportLastMonth", ReplyAction="http://tempuri.org/IServices/GetVoipCallReportLastMonthResponse")]
        CDRSO[] GetVoipCallReportLastMonth(string accountId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetActiveCallingCards", ReplyAction="http://tempuri.org/IServices/GetActiveCallingCardsResponse")]
        CallingCardSubscriptionSO[] GetActiveCallingCards();
        
        /// <summary>
        /// Selects the card by callingCardUsername; as with the VoIP report, no date range is
        /// passed in.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetCallingCardUsageReportLastMonth", ReplyAction="http://tempuri.org/IServices/GetCallingCardUsageReportLastMonthResponse")]
        VoiceSessionSO[] GetCallingCardUsageReportLastMonth(string callingCardUsername);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetMobilePaymentNumber", ReplyAction="http://tempuri.org/IServices/GetMobilePaymentNumberResponse")]
        string GetMobilePaymentNumber();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetMethodTimeouts", ReplyAction="http://tempuri.org/IServices/GetMethodTimeoutsResponse")]
        MethodTimeoutsSO[] GetMethodTimeouts();
        
        /// <summary>
        /// Another bare string result, like GetCurrentMobileAppVersion; the contract carries no
        /// version type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IServices/GetCurrentWelvebexTrayVersion", ReplyAction="http://tempuri.org/IServices/GetCurrentWelvebexTrayVersionResponse")]
        string GetCurrentWelvebexTrayVersion();
    }
}
