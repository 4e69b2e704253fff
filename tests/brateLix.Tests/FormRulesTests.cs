/*
 * The window's start and the rules that need no stand-in: input validation codes, the model to
 * command-set mapping, the speed meter's bands, number words and Persian digits.
 */
using System.Drawing;
using System.Windows.Forms;
using brateLix.config;
using brateLix.Properties;
using brateLix.traffic.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace brateLix.Tests
{
    public class FormRulesTests : IClassFixture<FormHarness>
    {
        private readonly FormHarness h;

        public FormRulesTests(FormHarness harness)
        {
            h = harness;
        }

        [Fact]
        public void StartShowsAutoCheckSectionWithListsAndVersion()
        {
            Assert.True(h.OnUi(() => h.Get<Panel>("panelAutoCheck").Visible));
            Assert.False(h.OnUi(() => h.Get<Panel>("panelModemSettings").Visible));
            Assert.Equal(17, h.OnUi(() => h.Get<ComboBox>("dropDownSelectModem").Items.Count));
            Assert.Equal(19, h.OnUi(() => h.Get<ComboBox>("comboBoxSelectAcsModem").Items.Count));
            Assert.Equal(13, h.OnUi(() => h.Get<ComboBox>("dropDownWirelessChannel").Items.Count));
            Assert.Contains("2.4.0", h.OnUi(() => h.Get<Label>("lblAppTitle").Text));
        }

        [Theory]
        [InlineData("", "", 6, 1)]
        [InlineData("home", "short", 6, 2)]
        [InlineData("", "short", 6, 2)]
        [InlineData("home", "", 6, 3)]
        [InlineData("home", "longenough", -1, 4)]
        [InlineData("home", "longenough", 0, 0)]
        [InlineData("", "longenough", 11, 0)]
        public void WifiValidateCodes(string ssid, string key, int channel, int code)
        {
            Assert.Equal(code, h.Call("wifiValidate", ssid, key, channel));
            Assert.Equal(ssid.Length > 0, h.Get<bool>("isSsidChanged"));
        }

        [Theory]
        [InlineData(" ", "p", "0", "35", 2)]
        [InlineData("u", "  ", "0", "35", 4)]
        [InlineData("u", "p", "", "35", 6)]
        [InlineData("u", "p", "36", "35", 7)]
        [InlineData("u", "p", "35", null, 8)]
        [InlineData("u", "p", "0", "31", 9)]
        [InlineData("u", "p", "0", "65536", 9)]
        [InlineData("u", "p", "0", "35", 0)]
        public void AdslValidateCodes(string user, string password, string vpi, string vci, int code)
        {
            Assert.Equal(code, h.Call("adslValidate", user, password, vpi, vci));
        }

        [Fact]
        public void ChannelListFeedsWifiValidation()
        {
            h.OnUi(() => { h.Get<TextBox>("txtSsid").Text = "home"; h.Get<TextBox>("txtWifiKey").Text = "longenough"; h.Get<ComboBox>("dropDownWirelessChannel").SelectedIndex = -1; });
            h.Call("threadConfigWifi");
            Assert.Contains("لطفا کانال وایرلس را انتخاب کنید", h.Log);
        }

        [Theory]
        [InlineData("TP-LINK TD-W8961N", typeof(ModemTypeA))]
        [InlineData("TP-LINK TD-w8961N", typeof(ModemTypeA))]
        [InlineData("ZyXEL P-660HW", typeof(ModemTypeB))]
        [InlineData("D-Link DSL-2740U", typeof(ModemTypeC))]
        [InlineData("ZyXEL DEL 1312", typeof(ModemTypeD))]
        [InlineData("D-Link DSL-2750U", typeof(ModemTypeE))]
        [InlineData("zyxel p-660hw", null)]
        [InlineData(null, null)]
        public void FactoryModemMapsEveryModelName(string model, System.Type type)
        {
            Assert.Equal(type, FactoryModem.createModem(model)?.GetType());
        }

        [Fact]
        public void EveryListedModelHasACommandSet()
        {
            foreach (string list in new[] { "dropDownSelectModem", "comboBoxSelectAcsModem" })
                foreach (object model in h.OnUi(() => h.Get<ComboBox>(list).Items))
                    Assert.NotNull(FactoryModem.createModem((string)model));
        }

        /// <summary>
        /// Hands out images that carry their resource name, so the test sees which one was shown.
        /// </summary>
        private class NamedImages : System.Resources.ResourceManager
        {
            public override object GetObject(string name, System.Globalization.CultureInfo culture)
            {
                return new Bitmap(1, 1) { Tag = name };
            }
        }

        [Theory]
        [InlineData(-5, "percent_0")]
        [InlineData(0, "percent_0")]
        [InlineData(159.9, "percent_5")]
        [InlineData(160, "percent_10")]
        [InlineData(500, "percent_20")]
        [InlineData(2879, "percent_90")]
        [InlineData(2880, "percent_95")]
        [InlineData(double.NaN, "percent_95")]
        public void SetMeterPicksTheBand(double value, string image)
        {
            var field = typeof(Resources).GetField("resourceMan", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object real = field.GetValue(null);
            field.SetValue(null, new NamedImages());
            try
            {
                var box = h.Get<PictureBox>("picMeterDownload");
                h.Call("setMeter", box, value);
                Assert.Equal(image, h.OnUi(() => box.Image.Tag));
            }
            finally
            {
                field.SetValue(null, real);
            }
        }

        [Theory]
        [InlineData(0, "صفر")]
        [InlineData(3, "سه")]
        [InlineData(17, "هفده")]
        [InlineData(45, "چهل و پنج")]
        [InlineData(120, "صد و بیست")]
        public void NumberToTextSpellsNumbers(long number, string text)
        {
            Assert.Equal(text, Convertor.NumberToText(number));
        }

        [Theory]
        [InlineData("12", "۱۲")]
        [InlineData("ADSL2 12", "ADSL ۲ ۱۲")]
        [InlineData("1402/05/01", "۱۴۰۲/۰۵/۰۱")]
        [InlineData("IP 10.0.0.1", "IP ۱۰.۰.۰.۱")]
        [InlineData("a1b", "a 1b")]
        [InlineData("", "")]
        public void ToReportNumberGivesPersianDigits(string text, string report)
        {
            Assert.Equal(report, text.ToReportNumber());
        }
    }
}
