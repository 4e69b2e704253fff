/*
 * The window's network jobs (P1-P10, P19-P21) through the real Form1, its Network, Dns, Windows,
 * Wireless and Browser classes and the stand-ins of Windows' tools (stubs/bin), then the repair
 * branches they rest on. Every address is on 127.0.0.0/8: 127.0.0.1 answers a ping and
 * 127.255.255.255 fails at once without sending anything.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace brateLix.Tests
{
    public class NetworkJobsTests : IClassFixture<FormHarness>, IDisposable
    {
        const string Dead = "127.255.255.255";
        const string InternetSettings = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
        static readonly string State = Environment.GetEnvironmentVariable("STUBS_STATE_DIR") ?? "/tmp/bratelix-stubs";
        private readonly FormHarness h;
        private readonly object proxyBefore;

        public NetworkJobsTests(FormHarness harness)
        {
            h = harness;
            Tools("reset");
            Settings();
            h.OnUi(() => h.Get<TextBox>("txtLog").Clear());
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(InternetSettings))
                proxyBefore = key.GetValue("PROXYENABLE");
        }

        public void Dispose()
        {
            Settings();
            // Where there was no value, 0 stays behind: Windows always holds one.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(InternetSettings))
                key.SetValue("PROXYENABLE", proxyBefore ?? 0, RegistryValueKind.DWord);
        }

        static void Settings()
        {
            foreach (string name in new[] { "google", "shatelland", "welvebexDns1", "globalDns2", "modemIpAddress" })
                FormHarness.Setting(name, "127.0.0.1");
            FormHarness.Setting("modemLogin", "[default]");
        }

        /// <summary>Runs a stand-in tool (stubs/bin on PATH) or, for "reset" etc., stubs/wintools.py.</summary>
        static string Run(string program, string args)
        {
            var info = new ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static string Tools(string args)
        {
            return Run("python3", Path.Combine(FormHarness.Stubs, "wintools.py") + " " + args);
        }

        static string Config(string nic)
        {
            return Run("netsh.exe", "interface ip show config name=\"" + nic + "\"");
        }

        static void Proxy(int value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(InternetSettings))
                key.SetValue("PROXYENABLE", value, RegistryValueKind.DWord);
        }

        static object ProxyValue()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(InternetSettings))
                return key.GetValue("PROXYENABLE");
        }

        /// <summary>
        /// checkModem falls back to pinging 192.168.1.1 when the DHCP gateway does not answer;
        /// before any call that can reach it, make sure DHCP gives the loopback gateway.
        /// </summary>
        static void DhcpGatewayIsLoopback()
        {
            Assert.Matches(@"Default Gateway:\s+127\.0\.0\.1\s", Config("Wi-Fi"));
        }

        void Ask(bool ask)
        {
            h.OnUi(() => h.Get<RadioButton>(ask ? "radioAskBeforeChange" : "radio").Checked = true);
        }

        /// <summary>True when no label of the dialog lies over one of its controls of type T (the user can reach them).</summary>
        static bool Uncovered<T>(Form f)
        {
            foreach (Control c in f.Controls)
                foreach (Control l in f.Controls)
                    if (c is T && l is Label && l.Bounds.IntersectsWith(c.Bounds) && f.Controls.GetChildIndex(l) < f.Controls.GetChildIndex(c))
                        return false;
            return true;
        }

        /// <summary>Waits until a modal dialog of type T is open, then lets fill change it on the UI thread.</summary>
        void OnDialog(string type, Action<Form> fill)
        {
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(100);
                bool done = h.OnUi(() =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name == type && f.Visible) { fill(f); return true; }
                    return false;
                });
                if (done) return;
            }
            throw new TimeoutException(type);
        }

        [Theory]
        [InlineData("btnUtility_Click", "panelUtilityGeneral", "btnUtility", "دستورات کاربردی")]
        [InlineData("btnSpeedTest_Click", "panelSpeedTestResult", "btnSpeedTest", "تست سرعت")]
        [InlineData("btnModemSettings_Click", "panelModemSettings", "btnModemSettings", "تنظیمات مودم")]
        [InlineData("btnAutoCheck_Click", "panelAutoCheck", "btnAutoCheck", "تست اتوماتیک")]
        public void NavigationShowsSectionTitleAndHighlight(string handler, string panel, string button, string title)
        {
            h.OnUi(() => h.Call(handler, null, EventArgs.Empty));
            Assert.True(h.OnUi(() => h.Get<Panel>(panel).Visible));
            Assert.Equal(title, h.OnUi(() => h.Get<Label>("lblSectionTitle").Text));
            Assert.Equal(ColorTranslator.FromHtml("#007f95"), h.OnUi(() => h.Get<Button>(button).BackColor));
            Assert.NotEqual(ColorTranslator.FromHtml("#007f95"), h.OnUi(() => h.Get<Button>(button == "btnUtility" ? "btnAutoCheck" : "btnUtility").BackColor));
            h.OnUi(() => h.Call("btnUtilitySystemSettings_Click", null, EventArgs.Empty));
            Assert.True(h.OnUi(() => h.Get<Panel>("panelSystemSettings").Visible));
        }

        /// <summary>
        /// The card has a static address whose gateway does not answer: the check turns DHCP on
        /// (asking first when "ask before change" is set) and then runs to its last question.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SmartCheckRepairsTheCardAndRunsToTheEnd(bool ask)
        {
            DhcpGatewayIsLoopback();
            Run("netsh.exe", "interface ip set address name=\"Ethernet\" static 127.0.0.9 255.255.255.0 " + Dead);
            FormHarness.Setting("modemIpAddress", "[default]");
            Ask(ask);
            int dialogs = h.Dialogs.Count;
            h.Answer(ask ? new[] { "Ethernet", "yes", "no" } : new[] { "Ethernet", "no" });
            h.Call("threadSmartCheck");
            Assert.Equal(ask ? 3 : 2, h.Dialogs.Count - dialogs);
            Assert.Contains("اتصال با نام دامنه برقرار است", h.Log);
            Assert.Contains("DHCP enabled:                         Yes", Config("Ethernet"));
        }

        [Theory]
        [InlineData("threadModemConnectivity", "modemIpAddress", "[default]", "pinging 127.0.0.1", "مودم در دسترس است")]
        [InlineData("threadModemConnectivity", "modemIpAddress", Dead, "pinging " + Dead, "مودم در دسترس نیست")]
        [InlineData("threadDnsConnectivity", "globalDns2", "127.0.0.1", "pinging 127.0.0.1", "اتصال با دی‌ان‌اس جهانی برقرار است")]
        [InlineData("threadDnsConnectivity", "globalDns2", Dead, "pinging " + Dead, "اتصال با دی‌ان‌اس جهانی برقرار نیست")]
        [InlineData("threadWelvebexDnsConnectivity", "welvebexDns1", "127.0.0.1", "pinging 127.0.0.1", "اتصال با شبکه شاتل برقرار است")]
        [InlineData("threadDomainConnectivity", "google", "127.0.0.1", "pinging 127.0.0.1", "اتصال با نام دامنه برقرار است")]
        public void ReachabilityButtons(string job, string setting, string value, string pinged, string message)
        {
            FormHarness.Setting(setting, value);
            h.Call(job);
            Assert.Contains(pinged, h.Log);
            Assert.EndsWith(message + Environment.NewLine, h.Log);
        }

        [Theory]
        [InlineData("", "کش دی ان اس با موفقیت پاکسازی شد", "\"dnsFlushes\": 1")]
        [InlineData("stop dnscache", "خطا در پاکسازی کش دی ان اس", "\"dnsFlushes\": 0")]
        public void ClearDnsCache(string before, string message, string state)
        {
            if (before != "") Run("net.exe", before);
            h.Call("threadClearDnsCache");
            Assert.Contains(message, h.Log);
            Assert.Contains(state, Tools("show"));
        }

        [Theory]
        [InlineData("127.0.0.1", "Trace complete.")]
        [InlineData("127.0.0.1; rm -rf x", "آدرس نامعتبر است")]
        [InlineData("", null)]
        public void TraceRoute(string host, string expected)
        {
            h.Answer(host);
            h.Call("threadTraceRoute");
            if (expected == null)
                Assert.Equal("", h.Log);
            else
                Assert.Contains(expected, h.Log);
        }

        [Fact]
        public void AppletButtonsOpenInternetOptionsAndNetworkConnections()
        {
            h.OnUi(() => h.Call("btnBrowserSettings_Click", null, EventArgs.Empty));
            h.OnUi(() => h.Call("btnNetworkCards_Click", null, EventArgs.Empty));
            Assert.Matches("\"applets\": \\[\\s*\"inetcpl.cpl\",\\s*\"ncpa.cpl\"\\s*\\]", Tools("show"));
            Assert.True(h.OnUi(() => h.Get<Button>("btnNetworkCards").Enabled));
        }

        [Fact]
        public void ModemConsoleIsOpenedAtTheAnsweringGateway()
        {
            FormHarness.Setting("modemIpAddress", "[default]");
            // Mono cannot open a web address through the shell, so reaching Process.Start is the end here.
            Assert.ThrowsAny<Exception>(() => h.Call("threadOpenModemConsole"));
            Assert.Contains("pinging 127.0.0.1", h.Log);
            Assert.DoesNotContain("مودم در دسترس نیست", h.Log);
            FormHarness.Setting("modemIpAddress", Dead);
            h.Call("threadOpenModemConsole");
            Assert.Contains("مودم در دسترس نیست", h.Log);
        }

        [Fact]
        public void IpConfigurationAndChosenCardListing()
        {
            h.Call("threadIpConfiguration");
            Assert.Contains("Wireless LAN adapter Wi-Fi:", h.Log);
            h.OnUi(() => h.Get<ComboBox>("dropDownNic").SelectedItem = "Wi-Fi");
            h.Call("threadNicDetails");
            Assert.Contains("Configuration for interface \"Wi-Fi\"", h.Log);
            Assert.DoesNotContain("Configuration for interface \"Ethernet\"", h.Log);
        }

        [Fact]
        public void ResetWinsockCatalog()
        {
            h.Call("threadResetCataloge");
            Assert.Contains("ریست کاتالوگ با موفقیت انجام شد", h.Log);
            Assert.Contains("\"winsockResets\": 1", Tools("show"));
        }

        [Fact]
        public void FirewallToggledOffAndOnWithCaption()
        {
            h.Call("threadFirewall");
            Assert.Equal("فعال سازی فایروال", h.OnUi(() => h.Get<Button>("btnWindowsFirewall").Text));
            Assert.DoesNotMatch(@"State\s+ON", Run("netsh.exe", "advfirewall show allprofiles state"));
            h.Call("threadFirewall");
            Assert.Equal("غیرفعال سازی فایروال", h.OnUi(() => h.Get<Button>("btnWindowsFirewall").Text));
            Assert.DoesNotMatch(@"State\s+OFF", Run("netsh.exe", "advfirewall show allprofiles state"));
        }

        [Fact]
        public void RestartDnsService()
        {
            h.Call("threadRestartDns");
            Assert.Contains("سرویس دی ان اس با موفقیت راه اندازی مجدد شد", h.Log);
            Assert.Contains("\"dnscache\": \"running\"", Tools("show"));
            // The service really went down and up: stopping it now succeeds.
            Assert.Contains("was stopped successfully", Run("net.exe", "stop dnscache"));
        }

        [Theory]
        [InlineData(1, "yes", 0, "پراکسی با موفقیت غیر فعال شد")]
        [InlineData(1, "no", 1, null)]
        [InlineData(0, null, 0, "پراکسی غیر فعال است")]
        public void ProxyCheck(int before, string answer, int after, string message)
        {
            Proxy(before);
            int dialogs = h.Dialogs.Count;
            if (answer != null) h.Answer(answer);
            h.Call("threadProxyCheck");
            Assert.Equal(answer == null ? 0 : 1, h.Dialogs.Count - dialogs);
            Assert.Equal(after, ProxyValue());
            if (message != null) Assert.Contains(message, h.Log);
        }

        [Fact]
        public void DisableWindowsAutomaticUpdate()
        {
            h.Answer("yes");
            h.Form.BeginInvoke((MethodInvoker)(() => h.Call("btnWindowsUpdate_Click", null, EventArgs.Empty)));
            for (int i = 0; i < 100 && !h.Log.Contains("به روز رسانی ویندوز غیر فعال شد"); i++) Thread.Sleep(100);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU"))
                Assert.Equal(1, key.GetValue("NoAutoUpdate"));
            Assert.True(File.Exists(Path.Combine(State, "registry/LocalMachine/software/policies/microsoft/windows/windowsupdate/au/values.xml")));
        }

        [Fact]
        public void LogSavedToFileAndCleared()
        {
            string file = Path.Combine(State, "saved-log.txt");
            File.Delete(file);
            h.Call("notification", "line one");
            h.Form.BeginInvoke((MethodInvoker)(() => h.Call("btnPicSave_Click", null, EventArgs.Empty)));
            OnDialog("DialogForm", f =>
            {
                foreach (Control c in f.Controls)
                    if (c is ComboBox && c.Text == "log") c.Text = file;
                ((Button)f.AcceptButton).PerformClick();
            });
            for (int i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(100);
            Assert.Equal("line one" + Environment.NewLine, File.ReadAllText(file));
            h.OnUi(() => h.Call("btnPicClearLogs_Click", null, EventArgs.Empty));
            Assert.Equal("", h.Log);
        }

        /// <summary>
        /// Maximize asks X for it (a bare Xvfb has no window manager to do it) and stops dragging;
        /// restore lets the title bar drag the window again.
        /// </summary>
        [Fact]
        public void WindowMaximizeRestoreAndDrag()
        {
            Func<Point> drag = () => h.OnUi(() =>
            {
                h.Call("panel10_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
                h.Call("panel10_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 40, 25, 0));
                h.Call("panel10_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 40, 25, 0));
                return h.Form.Location;
            });
            Point before = h.OnUi(() => h.Form.Location);
            h.OnUi(() => h.Call("btnMaximize_Click", null, EventArgs.Empty));
            Assert.True(h.Get<bool>("isFormMaximized"));
            Assert.Equal(before, drag());
            h.OnUi(() => h.Call("btnMaximize_Click", null, EventArgs.Empty));
            Assert.False(h.Get<bool>("isFormMaximized"));
            Assert.Equal(FormWindowState.Normal, h.OnUi(() => h.Form.WindowState));
            Assert.Equal(new Point(before.X + 30, before.Y + 20), drag());
        }

        [Fact]
        public void SettingsDialogSavesModemAddressAndLoginUsedByModemJob()
        {
            h.Form.BeginInvoke((MethodInvoker)(() => h.Call("button11_Click", null, EventArgs.Empty)));
            bool uncovered = false;
            OnDialog("formSettings", f =>
            {
                uncovered = Uncovered<TextBox>(f);
                f.Controls["modemIpAddress"].Text = "127.0.0.3";
                f.Controls["modemLogin"].Text = "support";
                ((Button)f.AcceptButton).PerformClick();
            });
            Func<string> login = () => ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["modemLogin"].Value;
            for (int i = 0; i < 50 && login() != "support"; i++) Thread.Sleep(100);
            Assert.Equal("support", login());
            Assert.True(uncovered);
            h.Call("threadModemConnectivity");
            Assert.Contains("pinging 127.0.0.3", h.Log);
            Assert.Contains("مودم در دسترس است", h.Log);
        }

        // ---- the branches the jobs rest on ----

        /// <summary>
        /// checkUrlAvalability: the page fails with DHCP's DNS and answers after the static DNS
        /// change; the refusal puts back the DNS setup that was there before.
        /// </summary>
        [Theory]
        [InlineData(null, null)]
        [InlineData("127.0.0.3", "127.0.0.4")]
        public void RefusedDnsChangeIsRestored(string primary, string secondary)
        {
            if (primary != null)
            {
                Run("netsh.exe", "interface ip set dns name=\"Ethernet\" static " + primary + " primary");
                Run("netsh.exe", "interface ip add dns name=\"Ethernet\" " + secondary + " index=2");
            }
            Proxy(0);
            FormHarness.Setting("google", Dead);
            h.Set("askBeforeChange", true);
            h.Answer("no");
            Assert.False((bool)h.Call("checkUrlAvalability", "Ethernet"));
            Assert.Contains("تنظیمات دی ان اس به صورت دستی وارد شد", h.Dialogs[h.Dialogs.Count - 1]);
            string config = Config("Ethernet");
            if (primary == null)
                Assert.Matches(@"DNS servers configured through DHCP:\s+127\.0\.0\.1\s", config);
            else
                Assert.Matches(@"Statically Configured DNS Servers:\s+127\.0\.0\.3\s+127\.0\.0\.4\s", config);
        }

        /// <summary>
        /// checkGlobalDns: the global DNS answers neither before nor after the DNS change, so the
        /// static DNS that was there before is put back.
        /// </summary>
        [Fact]
        public void UnreachableGlobalDnsRestoresTheDnsSetup()
        {
            Run("netsh.exe", "interface ip set dns name=\"Ethernet\" static 127.0.0.3 primary");
            Run("netsh.exe", "interface ip add dns name=\"Ethernet\" 127.0.0.4 index=2");
            FormHarness.Setting("globalDns2", Dead);
            Assert.False((bool)h.Call("checkGlobalDns", "Ethernet"));
            Assert.Matches(@"Statically Configured DNS Servers:\s+127\.0\.0\.3\s+127\.0\.0\.4\s", Config("Ethernet"));
        }

        /// <summary>
        /// checkUrlAvalability: the page answers once the proxy is off (the page setting is
        /// pointed at this machine as soon as the proxy is switched off); the refusal turns it on again.
        /// </summary>
        [Fact]
        public void RefusedProxyChangeIsRestored()
        {
            Proxy(1);
            FormHarness.Setting("google", Dead);
            var watch = new Thread(() =>
            {
                for (int i = 0; i < 400 && 1.Equals(ProxyValue()); i++) Thread.Sleep(25);
                FormHarness.Setting("google", "127.0.0.1");
            });
            watch.Start();
            h.Set("askBeforeChange", true);
            h.Answer("no");
            Assert.False((bool)h.Call("checkUrlAvalability", "Ethernet"));
            watch.Join();
            Assert.Contains("با غیر فعال شدن پراکسی", h.Dialogs[h.Dialogs.Count - 1]);
            Assert.Equal(1, ProxyValue());
            Assert.Contains("پراکسی مجددا فعال شد", h.Log);
        }

        /// <summary>
        /// checkModem: the modem does not answer, DHCP makes it answer, and the refusal restores
        /// the card: DHCP again when it was on, else the static address saved in STACK_CURRENT_*.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RefusedDhcpIsRestored(bool dhcpBefore)
        {
            DhcpGatewayIsLoopback();
            if (dhcpBefore)
                FormHarness.Setting("modemIpAddress", Dead);
            else
            {
                FormHarness.Setting("modemIpAddress", "[default]");
                Run("netsh.exe", "interface ip set address name=\"Ethernet\" static 127.0.0.9 255.255.255.0 " + Dead);
            }
            h.Set("askBeforeChange", true);
            h.Answer("no");
            Assert.False((bool)h.Call("checkModem", "Ethernet"));
            Assert.Contains("دی‌اچ‌سی‌پی فعال شد", h.Dialogs[h.Dialogs.Count - 1]);
            Assert.Equal(dhcpBefore ? null : "127.0.0.9", h.Get<string>("STACK_CURRENT_IP"));
            Assert.Equal(dhcpBefore ? null : "255.255.255.0", h.Get<string>("STACK_CURRENT_SUBNETMASK"));
            Assert.Equal(dhcpBefore ? null : Dead, h.Get<string>("STACK_CURRENT_DEFAULTGATEWAY"));
            string config = Config("Ethernet");
            Assert.Contains(dhcpBefore ? "DHCP enabled:                         Yes" : "DHCP enabled:                         No", config);
            if (!dhcpBefore)
                Assert.Matches(@"IP Address:\s+127\.0\.0\.9\s+Subnet Prefix:\s+127\.0\.0\.0/24 \(mask 255\.255\.255\.0\)\s+Default Gateway:\s+127\.255\.255\.255\s", config);
        }

        [Fact]
        public void NoCardFoundOrNoneChosen()
        {
            Tools("unplug Ethernet Wi-Fi");
            h.Call("threadSmartCheck");
            Assert.Contains("هیچ کارت شبکه ای یافت نشد", h.Log);
            Tools("plug Ethernet Wi-Fi");
            h.Answer("close");
            h.Call("threadSmartCheck");
            Assert.Contains("هیچ کارت شبکه ای انتخاب نشد", h.Log);
            Assert.True(h.OnUi(() => h.Get<Button>("btnStartSmartCheck").Enabled));
        }

        /// <summary>The chosen card loses its link while the card list is open.</summary>
        [Theory]
        [InlineData("Ethernet", "لطفا کابل شبکه را متصل نمایید")]
        [InlineData("Wi-Fi", "لطفا به شبکه وای فای متصل شوید")]
        public void UnpluggedCard(string nic, string message)
        {
            var check = new Thread(() => h.Call("threadSmartCheck"));
            check.Start();
            bool uncovered = false;
            OnDialog("MyInputBoxNicSelect", f => uncovered = Uncovered<ComboBox>(f));
            Tools("unplug " + nic);
            h.Answer(nic);
            check.Join();
            Assert.True(uncovered);
            Assert.EndsWith(message + Environment.NewLine, h.Log);
        }
    }

    /// <summary>A window of its own: it starts on a fresh computer, and its close button ends the program.</summary>
    public class WindowStartCloseTests
    {
        [Fact]
        public void StartListsTheConnectedCardsAndCloseEnds()
        {
            Process.Start("python3", Path.Combine(FormHarness.Stubs, "wintools.py") + " reset").WaitForExit();
            using (var h = new FormHarness())
            {
                Assert.Equal(new object[] { "Ethernet", "Wi-Fi" }, h.OnUi(() => { var l = h.Get<ComboBox>("dropDownNic").Items; var a = new object[l.Count]; l.CopyTo(a, 0); return a; }));
                h.Form.BeginInvoke((MethodInvoker)(() => h.Call("btnClose_Click", null, EventArgs.Empty)));
                for (int i = 0; i < 50 && !h.Form.IsDisposed; i++) Thread.Sleep(100);
                Assert.True(h.Form.IsDisposed);
            }
        }
    }
}
