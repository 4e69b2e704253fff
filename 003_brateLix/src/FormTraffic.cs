/*
 * My Welvebex: modal box, right to left, that asks for the account's user name and password, logs
 * in to the account service through SoapService and shows the customer summary, the traffic, the
 * online session and the service's app version. A refused login shows only that it was refused.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using brateLix.Model;
using brateLix.traffic.Common;
using brateLix.traffic.Interfaces;
using brateLix.traffic.Model;

namespace brateLix
{
    public class FormTraffic : MyDialog
    {
        internal const string EmptyField = "نام کاربری و رمز عبور را وارد کنید.";
        internal const string Refused = "ورود پذیرفته نشد: نام کاربری یا رمز عبور نادرست است.";

        private FormTraffic() : base("ویلوبکس من", "برای دیدن حساب خود نام کاربری و رمز عبور را وارد کنید.")
        {
            ClientSize = new Size(440, 520);
            Controls[0].Size = new Size(416, 24);
        }

        public static void ShowBox()
        {
            using (FormTraffic box = new FormTraffic())
            {
                TextBox user = new TextBox { Name = "txtUser", Location = new Point(12, 44), Size = new Size(290, 24), RightToLeft = RightToLeft.No };
                TextBox password = new TextBox { Name = "txtPassword", Location = new Point(12, 78), Size = new Size(290, 24), RightToLeft = RightToLeft.No, PasswordChar = '*' };
                Label result = new Label { Name = "lblResult", Location = new Point(12, 114), Size = new Size(416, 356) };
                box.Controls.Add(new Label { Text = "نام کاربری", Location = new Point(310, 46), Size = new Size(118, 24) });
                box.Controls.Add(user);
                box.Controls.Add(new Label { Text = "رمز عبور", Location = new Point(310, 80), Size = new Size(118, 24) });
                box.Controls.Add(password);
                box.Controls.Add(result);
                Button login = box.addButton("ورود", DialogResult.None, 0);
                // The service is called off the UI thread: Mono's WCF client can stall for its whole
                // timeout when it retries a call with the credentials from the UI thread.
                login.Click += delegate (object sender, EventArgs e)
                {
                    string name = user.Text.Trim(), pass = password.Text;
                    login.Enabled = false;
                    result.Text = "";
                    new Thread(() =>
                    {
                        string text = FormTraffic.login(new SoapService(), name, pass);
                        try
                        {
                            box.BeginInvoke((MethodInvoker)delegate { result.Text = text; login.Enabled = true; });
                        }
                        catch (InvalidOperationException)
                        {
                            // the box was closed meanwhile
                        }
                    }) { IsBackground = true }.Start();
                };
                box.AcceptButton = login;
                box.CancelButton = box.addButton("بستن", DialogResult.Cancel, 1);
                box.ShowDialog();
            }
        }

        /// <summary>
        /// The text to show for a login: an empty field is refused before any call, a refused
        /// login says only that, otherwise the account as describe gives it.
        /// </summary>
        internal static string login(SoapService service, string user, string password)
        {
            if (user.Length == 0 || password.Length == 0)
            {
                return EmptyField;
            }
            if (!service.Authenticate(user, password))
            {
                return Refused;
            }
            return describe(service.GetCustomerSummerizeInfo(), service.CaclulateUserTrafics(), service.GetOnlineSession(), service.GetAppVersion());
        }

        /// <summary>
        /// One line per figure; a part the service did not give (null) gets one line saying so.
        /// </summary>
        internal static string describe(Customer customer, Traffic traffic, Session session, string version)
        {
            StringBuilder text = new StringBuilder();
            if (customer == null)
            {
                text.AppendLine("اطلاعات مشترک در دسترس نیست.");
            }
            else
            {
                text.AppendLine("نام مشترک: " + customer.FullFarsiName);
                text.AppendLine("شماره مشترک: " + customer.CustomerId);
                text.AppendLine("سرویس: " + customer.ServiceName);
                text.AppendLine("وضعیت سرویس: " + customer.ServiceState);
                text.AppendLine("سرویس اقتصادی: " + customer.IsEconomyService);
                text.AppendLine("مانده حساب: " + customer.Balance);
                text.AppendLine("روزهای باقی‌مانده سرویس: " + customer.ServiceRemainingDay);
                text.AppendLine("دوره صورتحساب: " + customer.BillingPeriod + " ماه");
                text.AppendLine("آخرین اتصال: " + customer.LastSessionDate);
                text.AppendLine("آدرس IP: " + customer.IpAddress);
            }
            text.AppendLine();
            if (traffic == null)
            {
                text.AppendLine("اطلاعات ترافیک در دسترس نیست.");
            }
            else
            {
                text.AppendLine("ترافیک کل: " + traffic.TrafficSum + " مگابایت");
                text.AppendLine("ترافیک مصرف‌شده: " + traffic.TrafficUsage + " مگابایت");
                text.AppendLine("ترافیک باقی‌مانده: " + traffic.RemainingTraffic + " مگابایت");
                text.AppendLine("درصد مصرف: " + traffic.TrafficUsagePercent.ToReportNumber() + "٪");
                text.AppendLine("اتصال فعلی: " + ("true".Equals(traffic.HasCurrentConnection, StringComparison.OrdinalIgnoreCase) ? "دارد" : "ندارد"));
            }
            text.AppendLine();
            if (session == null)
            {
                text.AppendLine("نشست آنلاین ندارید.");
            }
            else
            {
                text.AppendLine("نشست آنلاین: " + session.SessionId);
                text.AppendLine("مصرف نشست: " + session.UsageKB.ToString().ToReportNumber() + " کیلوبایت");
            }
            text.AppendLine();
            text.Append("نسخه برنامه روی سرویس: " + (version ?? "نامشخص"));
            return text.ToString();
        }
    }
}
