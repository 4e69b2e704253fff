/*
 * Download speed test and update check against a web server that the test starts on 127.0.0.1
 * (the settings point downloadServerUrl and updateServerUrl at it).
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace brateLix.Tests
{
    public sealed class WebServer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "bratelix-www-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public WebServer()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(Path.Combine(Folder, "download.bin"), new byte[4 << 20]);
            server = Process.Start(new ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 8931 --directory " + Folder) { UseShellExecute = false });
            for (int i = 0; i < 50 && !Answers(); i++) Thread.Sleep(100);
        }

        private static bool Answers()
        {
            try { using (new System.Net.Sockets.TcpClient("127.0.0.1", 8931)) return true; }
            catch (Exception) { return false; }
        }

        public void Version(string text)
        {
            File.WriteAllText(Path.Combine(Folder, "version.txt"), text);
        }

        public void Dispose()
        {
            server.Kill();
            Directory.Delete(Folder, true);
        }
    }

    public class UpdateAndSpeedTests : IClassFixture<FormHarness>, IClassFixture<WebServer>
    {
        private readonly FormHarness h;
        private readonly WebServer web;

        public UpdateAndSpeedTests(FormHarness harness, WebServer server)
        {
            h = harness;
            web = server;
            h.OnUi(() => h.Get<TextBox>("txtLog").Clear());
        }

        [Fact]
        public void SpeedTestShowsTheMeanInBlackAndReturnsToStart()
        {
            h.OnUi(() => { h.Get<Button>("btnSpeedTest").PerformClick(); h.Get<Button>("btnDownloadFile").PerformClick(); });
            Assert.Equal("stop", h.Get<string>("btnDownloadMode"));
            for (int i = 0; i < 600 && h.Get<string>("btnDownloadMode") != "start"; i++) Thread.Sleep(100);
            Label speed = h.Get<Label>("lblSpeedCounter");
            Assert.Equal(Color.FromArgb(255, 0, 0, 0).ToArgb(), h.OnUi(() => speed.ForeColor.ToArgb()));
            Assert.True(double.Parse(h.OnUi(() => speed.Text).Replace(" KByte/s", "")) > 0);
            Assert.False(h.OnUi(() => h.Get<ProgressBar>("progressBar1").Visible));
            Assert.Equal("تست دانلود", h.OnUi(() => h.Get<Button>("btnDownloadFile").Text));
        }

        [Fact]
        public void StopEndsTheSpeedTestBetweenSamples()
        {
            h.Set("stopDownloadProcess", true);
            h.Set("btnDownloadMode", "stop");
            h.Call("threadDownloadSpeedTest");
            Assert.Equal("start", h.Get<string>("btnDownloadMode"));
            Assert.Equal("000.00 KByte/s", h.OnUi(() => h.Get<Label>("lblSpeedCounter").Text));
            Assert.True(h.OnUi(() => h.Get<Button>("btnDownloadFile").Enabled));
        }

        [Fact]
        public void SpeedTestWithoutServerSaysUnreachable()
        {
            FormHarness.Setting("rasana", "");
            try
            {
                h.Call("threadDownloadSpeedTest");
            }
            finally
            {
                FormHarness.Setting("rasana", "127.0.0.1");
            }
            Assert.Contains("سرور در دسترس نیست", h.Log);
            Assert.Equal("start", h.Get<string>("btnDownloadMode"));
        }

        [Fact]
        public void NewerVersionIsOfferedAndUpdaterStarted()
        {
            string started = Path.Combine(Environment.GetEnvironmentVariable("STUBS_STATE_DIR") ?? "/tmp/bratelix-stubs", "updater.log");
            File.Delete(started);
            File.Copy(Path.Combine(FormHarness.Stubs, "bin", "updater.exe"), Path.Combine(Directory.GetCurrentDirectory(), "updater.exe"), true);
            web.Version("26,2.5.0,http://127.0.0.1:8931/setup.exe");
            h.Set("checkUpdateInBackground", false);
            h.Answer("yes");
            h.Call("threadCheckForUpdate");
            Assert.Contains("2.5.0", h.Dialogs[h.Dialogs.Count - 1]);
            Assert.Contains("در حال دریافت نسخه 2.5.0", h.Log);
            for (int i = 0; i < 50 && !File.Exists(started); i++) Thread.Sleep(100);
            Assert.True(File.Exists(started));
        }

        [Theory]
        [InlineData("25,2.4.0,http://127.0.0.1:8931/setup.exe", true, "به روز رسانی جدیدی وجود ندارد")]
        [InlineData("25 2.4.0", false, "0x02")]
        [InlineData("26,2.5.0,ftp://127.0.0.1/setup.exe", false, "0x03")]
        public void UpdateCheckAnswers(string reply, bool dialog, string message)
        {
            web.Version(reply);
            int dialogs = h.Dialogs.Count;
            h.Set("checkUpdateInBackground", false);
            if (dialog) h.Answer("yes");
            h.Call("threadCheckForUpdate");
            Assert.Contains(message, dialog ? h.Dialogs[h.Dialogs.Count - 1] : h.Log);
            Assert.Equal(dialogs + (dialog ? 1 : 0), h.Dialogs.Count);
        }

        [Fact]
        public void BackgroundCheckWithoutUpdateSaysNothing()
        {
            web.Version("25,2.4.0,http://127.0.0.1:8931/setup.exe");
            int dialogs = h.Dialogs.Count;
            h.Set("checkUpdateInBackground", true);
            h.Call("threadCheckForUpdate");
            Assert.Equal("", h.Log);
            Assert.Equal(dialogs, h.Dialogs.Count);
        }
    }
}
