/*
 * My Welvebex (P22): FormTraffic and SoapService against the account service stand-in
 * (stubs/account_service.py with stubs/accounts.json), which each run of these tests starts with a
 * new certificate whose CA this process alone trusts (XDG_CONFIG_HOME).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brateLix.traffic.Interfaces;
using Xunit;

namespace brateLix.Tests
{
    public sealed class AccountService : IDisposable
    {
        private readonly Process process;
        private readonly string dir;

        public AccountService()
        {
            dir = Path.Combine(Path.GetTempPath(), "bratelix-account-test-" + Process.GetCurrentProcess().Id);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(FormHarness.Stubs, "account_service.py") + "\" \"" + dir + "\"") { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(dir, "ready")); i++) Thread.Sleep(100);
        }

        public void Dispose()
        {
            process.Kill();
            Directory.Delete(dir, true);
        }
    }

    public class AccountServiceTests : IClassFixture<FormHarness>, IClassFixture<AccountService>
    {
        private readonly FormHarness h;

        public AccountServiceTests(FormHarness harness, AccountService service)
        {
            h = harness;
        }

        [Theory]
        [InlineData("reza", "reza1234", "نام مشترک: رضا احمدی", "شماره مشترک: ۱۰۰۲۴۵", "مانده حساب: ۱۲۵,۰۰۰", "دوره صورتحساب: سه ماه", "آدرس IP: 127.0.0.2",
            "ترافیک کل: ۵۶۳۲۰ مگابایت", "ترافیک باقی‌مانده: ۳۵۸۴۰ مگابایت", "درصد مصرف: ۳۶٪", "اتصال فعلی: دارد", "نشست آنلاین: S-4471-0093", "مصرف نشست: ۱۸۴۳۲ کیلوبایت", "نسخه برنامه روی سرویس: 4.1.2")]
        [InlineData("sara", "sara5678", "نام مشترک: سارا کریمی", "روزهای باقی‌مانده سرویس: ۲۱۰", "دوره صورتحساب: دوازده ماه",
            "ترافیک باقی‌مانده: ۲۵۶۰۰ مگابایت", "درصد مصرف: ۷۵٪", "اتصال فعلی: ندارد", "نشست آنلاین ندارید.", "نسخه برنامه روی سرویس: 4.1.2")]
        [InlineData("reza", "sara5678", FormTraffic.Refused)]
        [InlineData("reza", "", FormTraffic.EmptyField)]
        public void MyWelvebexLogsInAndShowsTheAccount(string user, string password, params string[] lines)
        {
            h.Form.BeginInvoke((MethodInvoker)h.Get<Button>("btnMyWelvebex").PerformClick);
            Form box = null;
            for (int i = 0; i < 100 && box == null; i++, Thread.Sleep(100))
                box = h.OnUi(() => Application.OpenForms.OfType<FormTraffic>().FirstOrDefault());
            h.OnUi(() =>
            {
                box.Controls["txtUser"].Text = user;
                box.Controls["txtPassword"].Text = password;
                ((Button)box.AcceptButton).PerformClick();
            });
            string shown = "";
            for (int i = 0; i < 300 && shown == ""; i++, Thread.Sleep(100))
                shown = h.OnUi(() => box.Controls["lblResult"].Text);
            h.OnUi(() => box.Close());
            foreach (string line in lines) Assert.Contains(line, shown);
            if (lines.Length == 1) Assert.Equal(lines[0], shown);
        }

        [Fact]
        public void SoapServiceRefusesWrongPasswordAndHasNoVersionBeforeLogin()
        {
            var service = new SoapService();
            Assert.Null(service.GetAppVersion());
            Assert.False(service.Authenticate("sara", "reza1234"));
            Assert.Null(service.GetAppVersion());
            Assert.True(service.Authenticate("sara", "sara5678"));
            Assert.Equal("4.1.2", service.GetAppVersion());
        }

        [Fact]
        public void MissingSummaryTrafficAndSessionAreSaid()
        {
            string shown = FormTraffic.describe(null, null, null, null);
            Assert.Contains("اطلاعات مشترک در دسترس نیست.", shown);
            Assert.Contains("اطلاعات ترافیک در دسترس نیست.", shown);
            Assert.Contains("نشست آنلاین ندارید.", shown);
        }
    }
}
