/*
 * The modem jobs (P11-P15 and the modem steps of P3) through the window's own thread methods,
 * FactoryModem, ModemTypeA..E, TelnetConnection and Modem, against the modem stand-in
 * (stubs/modem.py) that the tests start on 127.0.0.1:23; then the branches around them.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using brateLix.config;
using Xunit;

namespace brateLix.Tests
{
    public sealed class ModemStandIn : IDisposable
    {
        public static readonly string Dir = Environment.GetEnvironmentVariable("STUBS_STATE_DIR") ?? "/tmp/bratelix-stubs";
        private Process process;

        /// <summary>(Re)starts the stand-in, factory fresh, with its options.</summary>
        public void Start(params string[] options)
        {
            Dispose();
            string json = Path.Combine(Dir, "modem.json");
            File.Delete(json);
            process = Process.Start(new ProcessStartInfo("python3", Path.Combine(FormHarness.Stubs, "modem.py") + " " + string.Join(" ", options)) { UseShellExecute = false, RedirectStandardError = true });
            process.BeginErrorReadLine();
            for (int i = 0; i < 50 && !File.Exists(json); i++) Thread.Sleep(100);
        }

        /// <summary>A value of the modem's state (modem.json), by its keys, or null.</summary>
        public static string State(string file, params string[] path)
        {
            XElement e;
            using (var r = JsonReaderWriterFactory.CreateJsonReader(File.ReadAllBytes(Path.Combine(Dir, file)), XmlDictionaryReaderQuotas.Max))
                e = XElement.Load(r);
            foreach (string key in path)
            {
                e = e?.Elements().FirstOrDefault(x => x.Name.LocalName == key || (string)x.Attribute("item") == key);
            }
            return e?.Value;
        }

        public string this[params string[] path] => State("modem.json", path);

        public void Dispose()
        {
            if (process != null && !process.HasExited) { process.Kill(); process.WaitForExit(); }
            process = null;
        }
    }

    public class ModemJobsTests : IClassFixture<FormHarness>, IClassFixture<ModemStandIn>
    {
        private const string A = "TP-LINK TD-W8901N", B = "ZyXEL P-660HW", C = "ASUS DSL N10S", D = "ZyXEL DEL 1202", E = "D-Link DSL-2750U";
        private readonly FormHarness h;
        private readonly ModemStandIn modem;

        public ModemJobsTests(FormHarness harness, ModemStandIn standIn)
        {
            h = harness;
            modem = standIn;
            modem.Start();
            h.OnUi(() => h.Get<TextBox>("txtLog").Clear());
        }

        private void Model(string name)
        {
            h.OnUi(() => h.Get<ComboBox>("comboBoxSelectAcsModem").SelectedItem = name);
        }

        private void Type(string box, string text)
        {
            h.OnUi(() => h.Get<Control>(box).Text = text);
        }

        private void Wifi(string ssid, string key, string channel)
        {
            Type("txtSsid", ssid);
            Type("txtWifiKey", key);
            h.OnUi(() => { ComboBox c = h.Get<ComboBox>("dropDownWirelessChannel"); c.SelectedIndex = -1; c.SelectedItem = channel; });
        }

        private void Adsl(string user, string password, string vpi, string vci)
        {
            Type("txtPppUsername", user);
            Type("txtPppPassword", password);
            Type("txtVpi", vpi);
            Type("txtVci", vci);
        }

        [Theory]
        [InlineData("dropDownSelectModem", "picModem")]
        [InlineData("comboBoxSelectAcsModem", "pictureBox14")]
        public void EachListedModelShowsItsPictureAndIsChosen(string list, string picture)
        {
            foreach (object model in h.OnUi(() => h.Get<ComboBox>(list).Items.Cast<object>().ToArray()))
            {
                h.OnUi(() => { h.Get<PictureBox>(picture).Image = null; h.Get<ComboBox>(list).SelectedItem = model; });
                Assert.True(h.OnUi(() => h.Get<PictureBox>(picture).Image != null), (string)model);
                Assert.Equal(model, h.Get<GlobalData>("globalData").getBrand());
                Assert.NotNull(FactoryModem.createModem((string)model));
            }
        }

        [Theory]
        [InlineData(A, "Home", "homekey123", "11")]
        [InlineData(B, "Home", "homekey123", "6")]
        [InlineData(C, "Home", "homekey123", "11")]
        [InlineData(E, "Home", "homekey123", "11")]
        [InlineData(D, "WELVEBEX", "welvebex2014", "6")]
        public void WifiSaveSetsNameKeyAndChannel(string model, string ssid, string key, string channel)
        {
            Model(model);
            Wifi("Home", "homekey123", "11");
            h.Answer("Ethernet");
            h.Call("threadConfigWifi");
            Assert.Contains(model == D ? "خطا. آماده سازی" : "تنظیمات با موفقیت ذخیره شدند", h.Log);
            Assert.Equal(new[] { ssid, key, channel }, new[] { modem["wifi", "ssid"], modem["wifi", "key"], modem["wifi", "channel"] });
            // B and E rejoin the computer's Wi-Fi "WELVEBEX" with the new key (netsh wlan).
            if (model == B || model == E)
                Assert.Equal(key, ModemStandIn.State("windows.json", "profiles", "WELVEBEX", "key"));
        }

        [Fact]
        public void WifiNameWithASpaceIsSavedWhole()
        {
            Model(E);
            Wifi("My Home", "homekey123", "11");
            h.Answer("Ethernet");
            h.Call("threadConfigWifi");
            Assert.Equal("My Home", modem["wifi", "ssid"]);
        }

        [Fact]
        public void WifiSaveWithoutTheModemsAnswerIsAFailure()
        {
            modem.Start("--drop", "\"rtwlan node save\"");
            Model(A);
            Wifi("Home", "homekey123", "11");
            h.Answer("Ethernet");
            h.Call("threadConfigWifi");
            Assert.Contains("خطا. ذخیره سازی", h.Log);
            Assert.DoesNotContain("تنظیمات با موفقیت ذخیره شدند", h.Log);
        }

        [Theory]
        [InlineData("", "", "6", "لطفا همه موارد را تکمیل نمایید")]
        [InlineData("Home", "short", "6", "رمز عبور وایرلس بایستی حد اقل8کاراکتر باشد")]
        [InlineData("Home", "", "6", "لطفا رمز شبکه بی سیم را وارد نمایید")]
        [InlineData("Home", "homekey123", null, "لطفا کانال وایرلس را انتخاب کنید")]
        public void WifiInputIsRefusedWithItsMessage(string ssid, string key, string channel, string message)
        {
            Model(A);
            Wifi(ssid, key, channel);
            h.Call("threadConfigWifi");
            Assert.Contains(message, h.Log);
            Assert.Equal("WELVEBEX", modem["wifi", "ssid"]);
        }

        [Theory]
        [InlineData(A, "wan_nodes", "3", "ppp_username")]
        [InlineData(B, "wan_nodes", "1", "ppp_username")]
        [InlineData(C, "wan_interfaces", "pppoe1", "username")]
        [InlineData(E, "pvcs", "0/35", "username")]
        public void AdslSaveStoresTheConnection(string model, string table, string entry, string field)
        {
            Model(model);
            Adsl("user1", "pass1", "0", "35");
            h.Answer("Ethernet");
            h.Call("threadConfigAdsl");
            Assert.Contains("تنظیمات با موفقیت ذخیره شدند", h.Log);
            Assert.Equal("user1", modem[table, entry, field]);
        }

        [Fact]
        public void AdslSaveAgainReplacesTheListedConnection()
        {
            Model(C);
            foreach (string user in new[] { "user1", "user2" })
            {
                Adsl(user, "pass1", "0", "35");
                h.Answer("Ethernet");
                h.Call("threadConfigAdsl");
            }
            Assert.Equal("user2", modem["wan_interfaces", "pppoe1", "username"]);
            Assert.Null(modem["wan_interfaces", "pppoe2"]);
        }

        [Theory]
        [InlineData("", "pass1", "0", "35", "لطفا شناسه کاربری را وارد نمایید")]
        [InlineData("user1", "", "0", "35", "لطفا رمز عبور را وارد نمایید")]
        [InlineData("user1", "pass1", "36", "35", "VPI نامعتبر است")]
        [InlineData("user1", "pass1", "0", "31", "VCI نامعتبر است")]
        public void AdslInputIsRefusedWithItsMessage(string user, string password, string vpi, string vci, string message)
        {
            Model(A);
            Adsl(user, password, vpi, vci);
            h.Call("threadConfigAdsl");
            Assert.Contains(message, h.Log);
            Assert.Null(modem["wan_nodes", "3"]);
        }

        [Fact]
        public void RebootRestartsTheModem()
        {
            Model(A);
            h.Answer("yes", "Ethernet");
            h.Call("threadReboot");
            Assert.Contains("راه اندازی مجدد انجام شد", h.Log);
            Assert.Equal("1", modem["reboots"]);
        }

        [Fact]
        public void FactoryResetAfterBothConfirmationsRestoresDefaults()
        {
            Model(A);
            Wifi("Home", "homekey123", "11");
            h.Answer("Ethernet");
            h.Call("threadConfigWifi");
            Assert.Equal("Home", modem["wifi", "ssid"]);
            h.Answer("yes", "yes", "Ethernet");
            h.OnUi(() => h.Call("btnResetFactory_Click", null, EventArgs.Empty));
            for (int i = 0; i < 200 && !h.Log.Contains("بازیابی تنظیمات انجام شد"); i++) Thread.Sleep(100);
            Assert.Equal("1", modem["factory_resets"]);
            Assert.Equal("WELVEBEX", modem["wifi", "ssid"]);
        }

        [Theory]
        [InlineData(A)]
        [InlineData(B)]
        [InlineData(C)]
        [InlineData(D)]
        [InlineData(E)]
        public void EnableAcsSetsTheAcsServer(string model)
        {
            Model(model);
            GlobalData data = h.Get<GlobalData>("globalData");
            data.setCpeUsername("cpeuser");
            data.setCpePassword("cpepass");
            h.Answer("Ethernet");
            h.Call("threadAcs");
            Assert.Contains("فعال سازی با موفقیت انجام شد", h.Log);
            Assert.Equal("http://acs.example:9675", modem["cwmp", "acs_url"]);
            Assert.Equal("3600", modem["cwmp", "periodic_interval"]);
            Assert.Equal(new[] { "cpeuser", "cpepass" }, new[] { modem["cwmp", "cpe_username"], modem["cwmp", "cpe_password"] });
        }

        [Fact]
        public void AcsSwitchedOffStaysOff()
        {
            IModem m = new ModemTypeC();
            Assert.True(m.connect("127.0.0.1", 23) && m.login("admin", "admin"));
            Assert.True(m.switchOn("1") && m.switchOn("0"));
            m.disconnect();
            Assert.Equal("0", modem["cwmp", "active"]);
        }

        [Theory]
        [InlineData("up", "نت فعال شد", "sua")]
        [InlineData("down", "ارتباط مودم با خط تلفن برقرار نیست", null)]
        public void AutoCheckReadsTheLineAndEnablesNatWhenProviderDnsIsSilent(string line, string message, string nat)
        {
            modem.Start("--line", line);
            Model(A);
            FormHarness.Setting("welvebexDns1", "");
            try
            {
                Assert.False((bool)h.Call("checkWelvebexDns", "Ethernet"));
            }
            finally
            {
                FormHarness.Setting("welvebexDns1", "127.0.0.1");
            }
            Assert.Contains(message, h.Log);
            Assert.Equal(nat, modem["wan_nodes", "1", "nat"]);
        }

        [Fact]
        public void RefusedLoginStopsTheAdslSave()
        {
            modem.Start("--password", "secret");
            Model(A);
            Adsl("user1", "pass1", "0", "35");
            h.Answer("Ethernet");
            h.Call("threadConfigAdsl");
            Assert.Contains("خطا. ورود به مودم", h.Log);
            Assert.Null(modem["wan_nodes", "3"]);
        }

        [Fact]
        public void NoModelChosenFailsReboot()
        {
            h.Get<GlobalData>("globalData").setBrand(null);
            h.Answer("yes", "Ethernet");
            h.Call("threadReboot");
            Assert.Contains("خطا در راه اندازی مجدد", h.Log);
            Assert.Equal("0", modem["reboots"]);
        }

        [Fact]
        public void WanSaveAfterCollisionReplaysTheSetupOnNodeOne()
        {
            modem.Start("--collision-once");
            Model(A);
            Adsl("user1", "pass1", "0", "35");
            h.Answer("Ethernet");
            h.Call("threadConfigAdsl");
            Assert.Contains("تنظیمات با موفقیت ذخیره شدند", h.Log);
            Assert.Null(modem["wan_nodes", "3"]);
            Assert.Equal(new[] { "user1", "pass1", "0", "35", "llc", "sua" },
                new[] { "ppp_username", "ppp_password", "vpi", "vci", "mux", "nat" }.Select(k => modem["wan_nodes", "1", k]));
        }

        /// <summary>The modem writes margins with a dot; a Persian computer's decimal point is "/".</summary>
        [Theory]
        [InlineData("up", 12.5f, 9f)]
        [InlineData("down", -1f, -1f)]
        public void LineMarginsAreParsed(string line, float down, float up)
        {
            modem.Start("--line", line);
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("fa-IR");
            try
            {
                foreach (IModem m in new IModem[] { new ModemTypeA(), new ModemTypeB(), new ModemTypeC() })
                {
                    Assert.True(m.connect("127.0.0.1", 23) && m.login("admin", "admin"));
                    Assert.Equal(new[] { down, up }, new[] { m.downStream(), m.upStream() });
                    m.disconnect();
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FactoryResetWithoutTheQuestionCountsAsFailed()
        {
            modem.Start("--romreset-no-question");
            IModem m = new ModemTypeA();
            Assert.True(m.connect("127.0.0.1", 23) && m.login("admin", "admin"));
            Assert.False(m.resetFactory());
            m.disconnect();
        }
    }
}
