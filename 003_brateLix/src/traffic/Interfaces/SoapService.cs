/*
 * Client for the account SOAP service. Authenticate builds a WCF channel with the user's
 * credentials and keeps it only if the remote check passes; every other call goes through that
 * channel. Results are mapped into the app's models, with digits turned into Persian digits and
 * the billing period into Persian words. Authenticate must succeed before the data methods run,
 * because otherwise there is no channel.
 */
using static AAACommon.Constant;
using AAACommon.Dto;
using AuthCommon;
using brateLix.Model;
using brateLix.traffic.Common;
using brateLix.traffic.Model;
using System;
using System.Net;
using System.Net.Security;
using System.ServiceModel;

namespace brateLix.traffic.Interfaces
{
    internal class SoapService
    {
        private string _username;
        private string _password;
        /// <summary>
        /// Set by Authenticate; reset to null whenever authentication returns false or throws.
        /// </summary>
        private IServices _service;
        public bool Authenticate(string username, string password)
        {
            _service = this.getService(username, password);

            // Registers on the process-wide ServicePointManager, so every HTTPS request in the
            // process accepts a server certificate only when there are no policy errors.
            ServicePointManager.ServerCertificateValidationCallback += delegate (object se, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors sslerror)
            {
                return sslerror == SslPolicyErrors.None;
            };

            // A false answer or any exception leaves the object without a channel and returns
            // false.
            try
            {
                if (!_service.Authenticate())
                {
                    this._username = null;
                    this._password = null;
                    this._service = null;
                    return false;
                }
            }
            catch (Exception)
            {
                this._username = null;
                this._password = null;
                this._service = null;
                return false;
            }


            _username = username;
            _password = password;
            return true;
        }

        /// <summary>
        /// Makes two remote calls: the summary supplies most fields, and the base info supplies
        /// BillingPeriod, which is parsed by ToInt32 and spelled out by NumberToText (e.g. "3"
        /// becomes the word for three). Returns null when the summary is null.
        /// </summary>
        public Customer GetCustomerSummerizeInfo()
        {
            var summary = _service.GetCustomerSummerizeInfo();
            var baseInfo = _service.GetCustomerBaseInfo();
            var customer = convert(summary);
            if (customer != null)
                customer.BillingPeriod = Convertor.NumberToText(baseInfo.BillingPeriod.ToInt32());
            if (summary != null)
            {
                return customer;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns null when the server reports no online session.
        /// </summary>
        public Session GetOnlineSession()
        {
            SessionDto s = _service.GetOnlineSession();
            if (s != null)
            {
                return convert(s);
            }
            else
            {
                return null;
            }

        }

        public brateLix.Model.Traffic CaclulateUserTrafics()
        {
            var traffic = _service.CaclulateUserTrafics();

            if (traffic != null)
            {
                return convert(traffic);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Any failure returns null, including a call made before Authenticate, where the missing
        /// channel throws inside the try.
        /// </summary>
        public string GetAppVersion()
        {
            try
            {
                return _service.GetCurrentWelvebexTrayVersion();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sum, usage and remaining go through ToReportNumber to get Persian digits; the percent
        /// and connection flag are copied as received.
        /// </summary>
        private static brateLix.Model.Traffic convert(AuthCommon.TrafficSO traffic)
        {
            if (traffic == null)
            {
                return null;
            }

            return new brateLix.Model.Traffic
            {
                HasCurrentConnection = traffic.hasCurrentConnection,
                RemainingTraffic = traffic.remainingTraffic.ToReportNumber(),
                TrafficSum = traffic.trafficSum.ToReportNumber(),
                TrafficUsage = traffic.trafficUsage.ToReportNumber(),
                TrafficUsagePercent = traffic.trafficUsagePercent
            };
        }

        private static Session convert(SessionDto session)
        {
            if(session == null)
            {
                return null;
            }
            return new Session
            {
                SessionId = session.SessionId,
                UsageKB = session.UsageKB
            };
        }

        private static brateLix.Model.TrafficClass convert(AAACommon.Constant.TrafficClass cls)
        {
            switch (cls)
            {
                case AAACommon.Constant.TrafficClass.Internet:
                    return brateLix.Model.TrafficClass.Internet;
                case AAACommon.Constant.TrafficClass.Iran:
                    return brateLix.Model.TrafficClass.Iran;
                case AAACommon.Constant.TrafficClass.WelvebexLand:
                    return brateLix.Model.TrafficClass.WelvebexLand;
                default:
                    return brateLix.Model.TrafficClass.All;
            }
        }

        /// <summary>
        /// Every text field except ServiceName and IpAddress gets Persian digits, so the IP address
        /// keeps Latin digits; CustomerId and ServiceRemainingDay are turned into strings first.
        /// </summary>
        private static Customer convert(CustomerSummerizeInfoSO cust)
        {
            if (cust == null)
                return null;

            return new Customer
            {
                Balance = cust.Balance.ToReportNumber(),
                CustomerId = cust.CustomerId.ToString().ToReportNumber(),
                FullFarsiName = cust.FullFarsiName.ToReportNumber(),
                IsEconomyService = cust.IsEconomyService.ToReportNumber(),
                ServiceName = cust.ServiceName,
                ServiceState = cust.ServiceState.ToReportNumber(),
                ServiceRemainingDay = cust.ServiceRemainingDay.ToString().ToReportNumber(),
                LastSessionDate = cust.LastSessionDate.ToReportNumber(),
                IpAddress = cust.IpAddress
            };
        }

        /// <summary>
        /// Transport security means HTTPS, and the Basic credential type sends the factory's user
        /// name and password with each request; every Authenticate call builds a new factory.
        /// </summary>
        private IServices getService(string username, string password)
        {
            var bind = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            bind.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            var ep = new EndpointAddress(new brateLix.utlities.Url().get("requestManager"));
            var factory = new ChannelFactory<IServices>(bind, ep);
            factory.Credentials.UserName.UserName = username;
            factory.Credentials.UserName.Password = password;
            return factory.CreateChannel();
        }
    }
}
