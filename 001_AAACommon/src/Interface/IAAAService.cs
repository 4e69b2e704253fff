/*
 * Declares the service contract for users, cities, plans, NAS devices, sessions, audit and
 * failed-login history, RADIUS attributes, quota, credit and traffic reports. Paged lookups take
 * firstResult and maxResults, and most of them also take an array of sort column names with a
 * matching Boolean direction array. Several lookups have a GetCount or Count partner with the same
 * filters but no paging, which gives the total a pager needs. Every implementation must provide
 * all members, so a signature change here has to be made in each implementing class too.
 */
using System;
using System.Collections.Generic;
using AAACommon.Dto;

namespace AAACommon.Interface
{
    public interface IAAAService
    {
        UserDto GetUserByUsername(string username);

        /// <summary>
        /// Takes only a plan name and has no paging or sort arguments; FindPlanByPlanName is the
        /// paged, sortable lookup.
        /// </summary>
        PlanWSO[] FindPlanByName(string planName);

        CityWSO FindCityByName(string cityName);

        Boolean AuthenticateUser(string username, string password);

        AuditWSO[] FindAudit(string username, DateTime startDate, DateTime endDate, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        /// <summary>
        /// Takes the same username and date range as FindAudit but no paging or sorting, so it
        /// counts the whole filtered set.
        /// </summary>
        int GetCountAudit(string username, DateTime startDate, DateTime endDate);

        CityWSO[] FindAllCities(int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        CityWSO DefineNewCity(string cityName);

        /// <summary>
        /// The city is found by oldCityName, and cityName is the name it gets; passing the same
        /// value twice leaves the name unchanged.
        /// </summary>
        CityWSO UpdateCity(string oldCityName, string cityName);

        long GetUsageFromDate(String username, DateTime aDateTime);

        FailedLoginWSO[] FindFailedLogin(string username, DateTime startDate, DateTime endDate, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        int GetCountFailedLogin(string username, DateTime startDate, DateTime endDate);

        PlanWSO[] FindPlanByPlanName(string planName, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        PlanWSO[] FindPlanByCityName(string cityName, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        /// <summary>
        /// quotaType is a plain string here; FindAllQuotaTypes returns the string values there are
        /// to choose from.
        /// </summary>
        PlanWSO DefineNewPlan(string planName, string cityName, string description, string quotaType, long displayQuota, long quotaAmount, long disconectTolerance);

        string[] FindAllQuotaTypes();

        PlanExWSO GetPlanByNameAndCity(string planName, string cityName);

        /// <summary>
        /// The plan is found by oldPlanName within cityName, and no new city is taken, so this call
        /// cannot move a plan to another city.
        /// </summary>
        PlanExWSO UpdatePlan(string oldPlanName, string cityName, string planName, string description, string quotaType, long displayQuota, long quotaAmount, long disconectTolerance);

        /// <summary>
        /// DefineNewNas and UpdateNas take the same twelve settings in the same order; UpdateNas
        /// adds oldNasName first to pick the device being changed.
        /// </summary>
        NasWSO DefineNewNas(string nasName, string shortName, string nasType, int ports, string secret, string community, string description, string cityName, long minOnline, string server, string coaServer, Boolean subSessionSupported);


        NasWSO UpdateNas(string oldNasName, string nasName, string shortName, string nasType, int ports, string secret, string community, string description, string cityName, long minOnline, string server, string coaServer, Boolean subSessionSupported);

        NasWSO GetNas(string nasName);

        NasWSO[] FindAllNas();

        SessionWSO[] FindSessionsByIpAddress(string ipAddress, DateTime startDate, DateTime endDate, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        int GetCountSessionsByIpAddress(string ipAddress, DateTime startDate, DateTime endDate);

        CityOnlineSessionWSO[] FindOnlineSessionInCities(int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        SessionWSO[] FindOnlineSessionByCity(string cityName, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        int GetCountOnlineSessionByCity(string cityName);

        DateTime GetLastLogin(String username);

        void SetPassword(string username, string password);

        string GetPassword(String username);

        /// <summary>
        /// The port binding is written from a DSLAM address, slot and port, while
        /// GetNasPortAttribute and DeleteNasPortAttribute need only the username.
        /// </summary>
        void SetNasPortAttribute(String username, String dslamAddress, int slotNumber, int portNumber, Boolean isDedicated);

        void DeleteNasPortAttribute(string username);

        NasPortAttributeWSO GetNasPortAttribute(String username);

        /// <summary>
        /// AuthenticateSecure takes a securePassword plus the caller's IP address, unlike
        /// AuthenticateUser and CheckUserPassword, which take a plain username and password.
        /// </summary>
        Boolean AuthenticateSecure(string username, string securePassword, string ipAddress);

        Boolean CheckUserPassword(string username, string password);

        //Generic radius attribute
        RadiusAttributeWSO[] FindRadiusAttribute(string username, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        /// <summary>
        /// GetIpAddress, GetIpRoute and their Set and Delete forms are dedicated calls for two
        /// attributes, next to the generic name and value calls.
        /// </summary>
        RadiusAttributeWSO GetIpAddress(String username);

        RadiusAttributeWSO GetIpRoute(String username);

        void SetRadiusAttribute(string username, string attributeName, string attributeValue);

        void SetIpAddress(string username, string ipAddress);

        void SetIpRoute(string username, string ipRoute);

        /// <summary>
        /// Takes the value as well as the attribute name, so the call can name one exact pair.
        /// </summary>
        void DeleteRadiusAttribute(string username, string attributeName, string value);

        void DeleteIpAddress(string username);

        void DeleteIpRoute(string username);

        //Service Specific radius attribute.
        void SetBandwidthProfile(string username, Constant.BandwidthGroup bandwidthGroup);

        /// <summary>
        /// The attribute turns any call into a compiler warning that points to SetBandwidthProfile,
        /// which takes a Constant.BandwidthGroup rather than a free-text service name.
        /// </summary>
        [Obsolete("Try to use the SetBandwidthProfile() method instead.")]
        void SetBandwidthProfileByServiceName(String username, string serviceName);

        UserDto[] FindNotifiedOverQuotaUsers(int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        Boolean CheckNotifiedOverQuotaUser(string username);

        void ResetUsageFromDate(String username, DateTime aDateTime);

        /// <summary>
        /// Takes the same username and date as ResetUsageFromDate plus a credit in kilobytes.
        /// </summary>
        void ResetUsageAndCreditFromDate(String username, DateTime aDateTime, long creditKB);


        void SetUserInfo(String username, string name, string description);

        void SetCredit(String username, long creditKB);

        void SetUsage(String username, long usageKB);

        void SetPlan(String username, string cityName, string planName);

        void SetNotified(String username);

        void AddCredit(String username, long creditKB);

        void EnableUserState(String username);

        void DisableUserState(String username);

        UserDto DefineNewUser(String username, string name, string description, string cityName, String planName);

        void DisconnectUser(String username);

        void CheckOverQuota(string username);

        /// <summary>
        /// Takes the quota type as the Constant.QuotaType enum, while plans carry it as a string.
        /// </summary>
        void SetQuotaType(string username, Constant.QuotaType quotaType);

        void ClearQuotaType(string username);

        String[] FindQuotaOverriddenUsernames();

        UserDto[] SearchUser(UserSearchWSO userSearchWSO, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        int GetCountSearchUser(UserSearchWSO userSearchWSO);

        /// <summary>
        /// Filters by numeric cityId, whereas the other city calls here take a city name.
        /// </summary>
        UserDto[] FindOverUsageUsers(int cityId, int usagePercentage, int firstResult, int maxResults, string[] sortParameters, Boolean[] sortDirections);

        /// <summary>
        /// Returns a List rather than an array, and so does FindActiveFupType.
        /// </summary>
        List<AbuserWSO> FindAbuser(string username);

        AbuserWSO FindActiveAbuser(string username);

        List<FupTypeWSO> FindActiveFupType();

        SessionDto GetOnlineSession(string username);

        /// <summary>
        /// The session and traffic lookups page with only firstResult and maxResults and take no
        /// sort arrays.
        /// </summary>
        SessionDto[] FindSessions(string username, DateTime startDate, DateTime endDate, int firstResult, int maxResults);

        int CountSessions(string username, DateTime startDate, DateTime endDate);

        DailyTrafficDto[] FindDailyTraffics(string username, DateTime startDate, DateTime endDate, int firstResult, int maxResults);

        int CountDailyTraffics(string username, DateTime startDate, DateTime endDate);

        HourlyTrafficDto[] FindHourlyTraffics(string username, DateTime startDate, DateTime endDate, int firstResult, int maxResults);

        int CountHourlyTraffics(string username, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Has no paging and narrows the result by Constant.TrafficClass, a date range and refId.
        /// </summary>
        TrafficUsageDetailDto[] FindUsageDetails(string username, Constant.TrafficClass trafficClass, DateTime fromDate, DateTime toDate, int refId);
    }
}
