/*
 * Form1 holds the handlers and worker methods behind a self-help network toolkit window. Click
 * handlers switch which panel is shown, or start a new Thread on one of the thread* methods so the
 * window stays responsive. Those workers report progress through notification and enableAll, and
 * they reach the window's controls and modal dialogs only through Invoke. Modem reboot and factory
 * reset share one flow: confirm, pick a network card, check the link, resolve the modem address
 * and credentials, then call modem. Two validators turn Wi-Fi and DSL input into numeric result
 * codes, with 0 meaning the input passed every check.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using System.Reflection;

namespace brateLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs on a worker thread started by btnResetCataloge_Click, which has already disabled
        /// the controls, so the final enableAll(true) hands them back to the user.
        /// </summary>
        private void threadResetCataloge() {
            windows.resetCatalog();
            notification("ریست کاتالوگ با موفقیت انجام شد");
            enableAll(true);
        }
        /// <summary>
        /// Runs on a worker thread that btnReboot_Click starts without disabling anything, so the
        /// controls stay enabled until the link check passes. Each early exit calls
        /// enableAll(true), so it never leaves them disabled.
        /// </summary>
        private void threadReboot()
        {

            ok = false;
            string password=null, username=null;
            String ipAddress=null;
            String[] networkCards = network.getUpConnections("all");
            String nic = null;
            // The confirmation dialog must be shown on the UI thread. Invoke blocks this worker
            // until the user answers, so the check below sees the final choice.
            Invoke(new MethodInvoker(delegate {
            ok = MyDialog.ShowBox("", "با انتخاب این گزینه مودم مجددا راه اندازی خواهد شد. آیا از انجام این کار اطمینان دارید؟", "بلی", "خیر");
            }));

            // Declining returns at once without calling enableAll, because nothing has been
            // disabled yet in this method.
            if (!ok) { return; }
            // getUpConnections("all") can yield null or an empty array. Either case stops here
            // before the card picker is shown with nothing to choose from.
            if (networkCards == null || networkCards.Length < 1)
            {
                notification("هیچ کارت شبکه ای یافت نشد");
                notification("لطفا از فعال و نصب بودن کارت شبکه خود اطمینان حاصل فرمایید");
                enableAll(true);
                return;
            }

            // The card picker runs through Invoke like the confirmation. The selected name is
            // written into the captured local nic, which is read once Invoke returns.
            Invoke(new MethodInvoker(delegate {
                nic = MyInputBoxNicSelect.ShowBox("انتخاب کارت شبکه", "لطفا کارت شبکه ای را که از طریق آن قصد اتصال به اینترنت دارید، مشخص نمایید", networkCards, "تایید");
            }));

            // A dismissed picker gives null or an empty string, and both abort the flow.
            if (nic == null || nic.Length<1)
            {
                notification("هیچ کارت شبکه ای انتخاب نشد");
                enableAll(true);
                return;
            }
            notification("کارت شبکه انتخاب شده");
            notification(nic);
            notification("در حال بررسی اتصال به شبکه");
            f.log("checking physical connectivity");
            // When the chosen card reports no link, getNicType decides the message. "wireless"
            // asks the user to join a Wi-Fi network, and any other type asks for a cable.
            if (!network.isPlugged(nic))
            {

                string type = network.getNicType(nic);
                if (type == "wireless")
                {
                    notification("خطا. لطفا به شبکه وای فای متصل شوید");
                }
                else {
                    notification("خطا. لطفا کابل شبکه را متصل نمایید");
                }
                enableAll(true);
                return;
            }
            // The controls are locked only once a usable, connected card is known, just before the
            // slow modem call.
            enableAll(false);


            // Each modem setting falls back when the stored option is missing or the literal
            // "[default]". For example, modemIpAddress set to "[default]" makes the address come
            // from network.getModemIp for the chosen card, and any other text is used as given.
            ipAddress = option.get("modemIpAddress");
            if (ipAddress == null || ipAddress == "[default]")
            { ipAddress = network.getModemIp(nic); }

            // The login follows the same rule, falling back to globalData.getModemLogin().
            username = option.get("modemLogin");
            if (username == null || username == "[default]")
            {
                username = globalData.getModemLogin();
            }

            // The password follows the same rule, falling back to globalData.getModemPassword().
            password = option.get("modemPassword");
            if (password == null || password == "[default]")
            {
                password = globalData.getModemPassword();
            }

            notification(ipAddress);

            // The bool from modem.reboot only selects the success or failure message. Both paths
            // then re-enable the controls.
            if (modem.reboot(ipAddress, username, password))
            {
                notification("راه اندازی مجدد انجام شد");
            }
            else {

                notification("خطا در راه اندازی مجدد");
            }

            enableAll(true);

        }


        /// <summary>
        /// Same card, link and settings steps as threadReboot, but ending in modem.resetFactory.
        /// There is no confirmation here, because btnResetFactory_Click asks twice and disables the
        /// controls before starting this thread.
        /// </summary>
        private void threadResetFactory()
        {

            // Cards are read before any dialog. An empty or null list ends the run and re-enables
            // the controls that the click handler locked.
            String[] networkCards = network.getUpConnections("all");
            String nic = null;
            string password=null, username = null;
            String ipAddress = null;
            if (networkCards == null || networkCards.Length < 1)
            {
                notification("هیچ کارت شبکه ای یافت نشد");
                notification("لطفا از فعال و نصب بودن کارت شبکه خود اطمینان حاصل فرمایید");
                enableAll(true);
                return;
            }
            // The picker is marshalled to the UI thread, and this worker blocks until a card is
            // chosen or the picker is dismissed.
            Invoke(new MethodInvoker(delegate {
                nic = MyInputBoxNicSelect.ShowBox("انتخاب کارت شبکه", "لطفا کارت شبکه ای را که از طریق آن قصد اتصال به اینترنت دارید، مشخص نمایید", networkCards, "تایید");
            }));
            if (nic == null || nic.Length < 1)
            {
                notification("هیچ کارت شبکه ای انتخاب نشد");
                enableAll(true);
                return;
            }
            notification("کارت شبکه انتخاب شده");
            notification(nic);
            notification("در حال بررسی اتصال به شبکه");
            f.log("checking physical connectivity");
            if (!network.isPlugged(nic))
            {

                string type = network.getNicType(nic);
                if (type == "wireless")
                {
                    notification("خطا. لطفا به شبکه وای فای متصل شوید");
                }
                else {
                    notification("خطا. لطفا کابل شبکه را متصل نمایید");
                }
                enableAll(true);
                return;
            }
            // The controls were already disabled by the click handler. This call keeps them locked
            // for the modem call.
            enableAll(false);

            // Uses the same "[default]" or null fallback rules for address, login and password as
            // threadReboot.
            ipAddress = option.get("modemIpAddress");
            if (ipAddress == null || ipAddress == "[default]")
            { ipAddress = network.getModemIp(nic); }

            username = option.get("modemLogin");
            if (username == null || username == "[default]")
            {
                username = globalData.getModemLogin();
            }

            password = option.get("modemPassword");
            if (password == null || password == "[default]")
            {
                password = globalData.getModemPassword();
            }

            notification(ipAddress);

            // The result only chooses between the success and failure notifications.
            if (modem.resetFactory(ipAddress, username, password))
            {
                notification("بازیابی تنظیمات انجام شد");
            }
            else {

                notification("خطا در بازیابی تنظیمات");
            }
            enableAll(true);

        }

        /// <summary>
        /// Samples download speed from downloadServerUrl 20 times and shows each sample, then shows
        /// their mean. Every exit resets btnDownloadMode to "start", restores the button caption on
        /// the UI thread and hides the progress with setProgress(-1).
        /// </summary>
        private void threadDownloadSpeedTest() {

            // A small initial value shows activity during the reachability ping, before the first
            // sample sets 5.
            setProgress(2);
            // If the "rasana" host does not answer a ping, no download is attempted, and the
            // button returns to its start state.
            if (!network.ping(url.get("rasana")))
            {
                notification("سرور در دسترس نیست");
                enableAll(true);
                btnDownloadMode = "start";
                Invoke(new MethodInvoker(delegate {
                    btnDownloadFile.Text = "تست دانلود";
                }));
                f.log("btnmode: " + btnDownloadMode);
                setProgress(-1);
                return;

            }
            try
            {
                // The speed display starts at 0 in grey. Grey marks the per-sample values, and
                // black is used only for the final average.
                setDownloadSpeed(0, Color.FromArgb(255, 160, 160, 160));
                double x = 0;

                // Twenty samples, with progress set to i * 5 before each one, so the bar shows 5,
                // 10 and so on up to 100 just before the last sample.
                for (int i = 1; i <= 20; i++)
                {
                    setProgress(i * 5);
                    // The stop flag is checked only between samples. A download already in
                    // progress finishes before the cancel takes effect, and nothing is averaged.
                    if (stopDownloadProcess)
                    {
                        enableAll(true);
                        btnDownloadMode = "start";
                        Invoke(new MethodInvoker(delegate {
                            btnDownloadFile.Text = "تست دانلود";
                        }));
                        f.log("btnmode: " + btnDownloadMode);
                        setProgress(-1);
                        return;
                    }
                    // Each sample is added into x and shown at once, so the display keeps changing
                    // while the test runs.
                    double sp = network.downloadSpeed(url.get("downloadServerUrl"));
                    x += sp;
                    setDownloadSpeed(sp, Color.FromArgb(255, 160, 160, 160));
                }
                // The mean divides by the fixed count 20. For example, samples summing to 4000
                // show 200 in black.
                setDownloadSpeed(x / 20, Color.FromArgb(255, 0, 0, 0));
                btnDownloadMode = "start";
                Invoke(new MethodInvoker(delegate {
                    btnDownloadFile.Text = "تست دانلود";
                    }));
                setProgress(-1);
                enableAll(true);
            }
            catch (Exception e)
            {
                // Any exception from a sample or a UI call ends the test. The error is logged, a
                // generic error notice is shown, and the same start-state reset runs as on the
                // other exits.
                f.log("error: " + e.Message);
                notification("خطا");
                btnDownloadMode = "start";
                enableAll(true);
                setProgress(-1);
                Invoke(new MethodInvoker(delegate {
                    btnDownloadFile.Text = "تست دانلود";
                }));
            }
        }

        /// <summary>
        /// Runs ipconfig through cmd.exe and passes its output to notification. If an exception is
        /// thrown, only the log is written and enableAll(true) is skipped.
        /// </summary>
        private void threadIpConfiguration() {
            try
            {
                enableAll(false);
                // windows.cmd is given the program and its argument string separately, and its
                // returned text is shown as is.
                notification(windows.cmd("cmd.exe", "/c ipconfig"));
                enableAll(true);
            }
            catch (Exception e)
            {
                f.log(e.Message);
            }

        
        }

        /// <summary>
        /// Shows netsh's address listing for the card picked in dropDownNic. The card name comes
        /// from a field set by dropDownNic_SelectedIndexChanged, so this worker thread never reads
        /// the control.
        /// </summary>
        private void threadNicDetails() {
            
                enableAll(false);


                // Double quotes are removed from the name because it is wrapped in quotes for
                // netsh below. With no selection the name is empty, so netsh receives "".
                string nicName = dropDownNicSelectedItem == null ? "" : dropDownNicSelectedItem.Replace("\"", "");
                // For a card named Ethernet the argument becomes: interface ip show addresses
                // "Ethernet".
                string c = "interface ip show addresses " + '"' + nicName + '"';
                notification(windows.cmd("netsh.exe", c));
                enableAll(true);
        }


        /// <summary>
        /// Returns 0 when the Wi-Fi input is acceptable. It returns 1 if both SSID and key are
        /// empty, 2 if a key is shorter than globalData's minimum, 3 if an SSID is given without a
        /// key, and 4 if the channel is negative. It also records in isSsidChanged and isKeyChanged
        /// which fields were filled in.
        /// </summary>
        public int wifiValidate(String ssid, String key, int channel)
        {
            // Both flags are cleared first, so values left from a previous call never carry over,
            // even when the method returns 1.
            isKeyChanged = false;
            isSsidChanged = false;
            // An SSID and key both null would throw here. Empty strings are handled and give code
            // 1.
            if (ssid.Length < 1 && key.Length < 1)
            {
                return 1;
            }
            if (ssid.Length > 0)
            {
                isSsidChanged = true;
            }
            // The key length is checked before the SSID-only rule. So SSID "home" with a key that
            // is too short returns 2, not 3.
            if (key.Length > 0)
            {
                isKeyChanged = true;
                if (key.Length < globalData.getMinimumWifiKeyLength())
                {
                    return 2;
                }
            }
            // An SSID alone is rejected. A key alone passes on to the channel check, so a key
            // change does not require an SSID.
            if (isSsidChanged && !isKeyChanged)
            {
                return 3;
            }
            // The channel is checked only for being below zero. For example, SSID "home", a long
            // enough key and channel 0 return 0.
            if (channel < 0)
            {
                return 4;
            }
            return 0;
        }
        /// <summary>
        /// Returns 0 when the DSL settings pass, or the first failing code from 2 to 9, in the
        /// order checked: login present and long enough, password present and long enough, then VPI
        /// and VCI present and in range. Code 1 is never returned.
        /// </summary>
        public int adslValidate(String username, String password,string vpi,string vci)
        {

            // Only the user name and password are trimmed, so leading or trailing spaces count
            // toward neither length. VPI and VCI are parsed as given.
            username = username.Trim();
            password = password.Trim();

            // Each length has an empty check and a minimum from globalData. An empty name gives 2,
            // and a name shorter than the minimum gives 3.
            if (username.Length < 1) { return 2; }
            else if (username.Length < globalData.getMinimumPppUserNameLength()) { return 3; }
            else if (password.Length < 1) { return 4; }
            else if (password.Length < globalData.getMinimumPppPasswordLength()) { return 5; }

            // A null or empty VPI gives 6 before Int64.Parse is reached, so parsing never sees an
            // empty value.
            if (vpi == null || vpi.Length < 1 || vpi == "") { return 6; }
            // VPI must lie in 0 to 35 inclusive, so "36" gives 7. Text that is not a whole number
            // makes Int64.Parse throw, and the exception leaves this method instead of a code.
            if (Int64.Parse(vpi) < 0 || Int64.Parse(vpi) > 35) { return 7; }
            if(vci ==null || vci.Length<1 || vci ==""){return 8;}
            // VCI must lie in 32 to 65535 inclusive. For example, VPI "0" with VCI "35" returns 0,
            // and VCI "31" returns 9.
            if (Int64.Parse(vci) < 32 || Int64.Parse(vci) > 65535) { return 9; }
            return 0;
        }
        #region navigation buttons & changes
        /// <summary>
        /// The smart check runs on its own thread, and this handler does not disable the controls
        /// first.
        /// </summary>
        private void btnStartSmartCheck_Click(object sender, EventArgs e)
        {
            Thread checkDaemon = new Thread(threadSmartCheck);
            checkDaemon.Start();
        }

        /// <summary>
        /// Each navigation handler calls showSectionTwo(false) before making one panel visible. It
        /// then gives the active menu button the highlight colour and resets the others.
        /// </summary>
        private void btnAutoCheck_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelAutoCheck.Visible = true;
            setTitle("تست اتوماتیک");
            btnAutoCheck.BackColor = ColorTranslator.FromHtml("#007f95");
            // ColorTranslator.FromHtml("") returns Color.Empty. Assigning it to BackColor clears
            // the highlight, so the button takes its default background again.
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("");
            btnAcs.BackColor = ColorTranslator.FromHtml("");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");
        }

        /// <summary>
        /// Opening the utility section always lands on its general tab, through the call to
        /// btnUtilityGeneral_Click below.
        /// </summary>
        private void btnUtility_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelUtility.Visible = true;
            setTitle("دستورات کاربردی");
            btnUtilityGeneral_Click(sender, e);
            // This handler uses setColor, passing null for buttons to reset, where the other
            // handlers assign BackColor directly. The update button is still reset directly.
            setColor(btnAutoCheck, null);
            setColor(btnUtility, "#007f95");
            setColor(btnSpeedTest, null);
            setColor(btnOnlineChat, null);
            setColor(btnTechnicalSupport, null);
            setColor(btnModemSettings, null);
            setColor(btnAcs, null);
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");
        }

        private void btnSpeedTest_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelSpeedTestResult.Visible = true;
            lblSpeedTestDescription.Text = "در این بخش می توانید سرعت دانلود و آپلود خود را بر حسب کیلوبایت مشاهده فرمایید";
            setTitle("تست سرعت");
            btnAutoCheck.BackColor = ColorTranslator.FromHtml("");
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("#007f95");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("");
            btnAcs.BackColor = ColorTranslator.FromHtml("");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");
        }

        private void btnOnlineChat_Click(object sender, EventArgs e)
        {
            setTitle("گفت و گوی آنلاین");
            showSectionTwo(false);
            panelOnlineChat.Visible = true;
            btnAutoCheck.BackColor = ColorTranslator.FromHtml("");
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("#007f95");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("");
            btnAcs.BackColor = ColorTranslator.FromHtml("");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");
        }

        private void btnTechnicalSupport_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelOnlineSupport.Visible = true;
            setTitle("پشتیبانی فنی");
            btnAutoCheck.BackColor = ColorTranslator.FromHtml("");
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("#007f95");
            btnAcs.BackColor = ColorTranslator.FromHtml("");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");
        }

        /// <summary>
        /// The two utility tabs use the same showSectionTwo reset, then show panelUtility together
        /// with the chosen sub-panel, because the reset clears the parent panel as well.
        /// </summary>
        private void btnUtilityGeneral_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelUtility.Visible = true;
            panelUtilityGeneral.Visible = true;
            // The selected tab's text gets the accent colour and the other tab is greyed, which
            // marks the tab that is active.
            btnUtilityGeneral.ForeColor = ColorTranslator.FromHtml("#0091aa");
            btnUtilitySystemSettings.ForeColor = ColorTranslator.FromHtml("#888888");
        }

        private void btnUtilitySystemSettings_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelUtility.Visible = true;
            panelSystemSettings.Visible = true;
            btnUtilityGeneral.ForeColor = ColorTranslator.FromHtml("#888888");
            btnUtilitySystemSettings.ForeColor = ColorTranslator.FromHtml("#0091aa");
        }

        /// <summary>
        /// Process.Start with a web address opens it in the system's default browser.
        /// </summary>
        private void btnOpenOnlineChat_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.isp.example/Online-Chat/default.loco");
        }
         
        /// <summary>
        /// Like trace route, this starts its worker without disabling the controls first.
        /// </summary>
        private void btnShowModemConsole_Click(object sender, EventArgs e)
        {
            Thread connectCheck = new Thread(threadOpenModemConsole);
            connectCheck.Start();
        }
        /// <summary>
        /// The controls are disabled on the UI thread before the worker starts. The worker method
        /// is expected to re-enable them when it finishes.
        /// </summary>
        private void btnModemConnectivity_Click(object sender, EventArgs e)
        {

            enableAll(false);
            Thread connectCheck = new Thread(threadModemConnectivity);
            connectCheck.Start();
        }

        private void btnDnsConnectivity_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadDnsConnectivity);
            connectCheck.Start();
        
        }

        /// <summary>
        /// The control panel applet is started, and the controls are re-enabled straight away
        /// without waiting for it to close.
        /// </summary>
        private void btnBrowserSettings_Click(object sender, EventArgs e)
        {
            enableAll(false);

            windows.runCommand("inetcpl.cpl");

            enableAll(true);
        
        }

        private void btnClearDnsCache_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadClearDnsCache);
            connectCheck.Start();
        
        }

        private void btnWelvebexConnectivity_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadWelvebexDnsConnectivity);
            connectCheck.Start();

        
        }


        private void btnDomainConnectivity_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadDomainConnectivity);
            connectCheck.Start();
        
        }

        private void btnNetworkCards_Click(object sender, EventArgs e)
        {
            enableAll(false);
            windows.runCommand("ncpa.cpl");    
            enableAll(true);
        }

        private void btnTraceRoute_Click(object sender, EventArgs e)
        {
            Thread connectCheck = new Thread(threadTraceRoute);
            connectCheck.Start();
        
        }

        /// <summary>
        /// Asks on the UI thread before changing the automatic update setting. The controls are
        /// disabled and the worker started only after the user agrees.
        /// </summary>
        private void btnWindowsUpdate_Click(object sender, EventArgs e)
        {
            ok = false;
            // This handler already runs on the UI thread, so Invoke runs the dialog synchronously,
            // and the answer is set before the check below.
            Invoke(new MethodInvoker(delegate {
                ok =MyDialog.ShowBox("", "آیا مایل به غیر فعال سازی به روز رسانی خودکار ویندوز هستید؟", "بلی", "خیر");
            }));
            if (ok)
            {
                enableAll(false);
                Thread connectCheck = new Thread(threadDisableAutomaticUpdate);
                connectCheck.Start();
            }
        }

        private void btnProxyCheck_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadProxyCheck);
            connectCheck.Start();
        }

        private void btnRestartDnsService_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadRestartDns);
            connectCheck.Start();
        }

        private void btnWindowsFirewall_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadFirewall);
            connectCheck.Start();
        }

        private void btnResetCataloge_Click(object sender, EventArgs e)
        {
            enableAll(false);
            Thread connectCheck = new Thread(threadResetCataloge);
            connectCheck.Start();
        
        }

        private void btnReboot_Click(object sender, EventArgs e)
        {
            Thread connectCheck = new Thread(threadReboot);
            connectCheck.Start();
        }

        /// <summary>
        /// A factory reset needs two confirmations in a row. Declining either one leaves the
        /// controls enabled and starts no thread.
        /// </summary>
        private void btnResetFactory_Click(object sender, EventArgs e)
        {
            ok = false;
            Invoke(new MethodInvoker(delegate {
                ok = MyDialog.ShowBox("", "با انتخاب این گزینه کلیه تنظیمات مودم به حالت پیشفرض باز خواهد گشت. آیا از انجام این کار اطمینان دارید؟", "بلی", "خیر");
            }));
            if (ok)
            {
                // The result is cleared before the second dialog, so the first answer can never
                // count as the second.
                ok = false;
                Invoke(new MethodInvoker(delegate {
                    ok = MyDialog.ShowBox("", "این عملیات بازگشت پذیر نخواهد بود. آیا اطمینان دارید؟", "بلی", "خیر");
                }));
                if (ok)
                {
                    enableAll(false);
                    Thread connectCheck = new Thread(threadResetFactory);
                    connectCheck.Start();
                }
            }
        }

        private void btnModemSettings_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelModemSettings.Visible = true;
            setTitle("تنظیمات مودم");
            btnAutoCheck.BackColor = ColorTranslator.FromHtml("");
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("");
            btnAcs.BackColor = ColorTranslator.FromHtml("");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("#007f95");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");

        }

        private void btnAcs_Click(object sender, EventArgs e)
        {
            showSectionTwo(false);
            panelAcs.Visible = true;  
            setTitle("تنظیمات خوکار مودم");
            btnAutoCheck.BackColor = ColorTranslator.FromHtml("");
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("");
            btnAcs.BackColor = ColorTranslator.FromHtml("#007f95");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("");
        }
        /// <summary>
        /// Saves the whole log box to a text file chosen by the user. Nothing happens when the box
        /// is empty or the dialog is cancelled.
        /// </summary>
        private void btnPicSave_Click(object sender, EventArgs e)
        {
            if (txtLog.TextLength > 0)
            {
                String data = txtLog.Text;

                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                // The filter offers .txt first, and the suggested file name is "log".
                saveFileDialog1.Filter = "Text Files(*.txt)|*.txt|All(*.*)|*";
                saveFileDialog1.FileName = "log";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    // File.WriteAllText replaces any existing file at the chosen path with the log
                    // text.
                    File.WriteAllText(saveFileDialog1.FileName, data);

                }
            }
        }

        /// <summary>
        /// Clears only the visible log. Text that was already saved to a file is not affected.
        /// </summary>
        private void btnPicClearLogs_Click(object sender, EventArgs e)
        {
            txtLog.Text = "";
        }

        /// <summary>
        /// These handlers pass a long chat address to Process.Start, which opens it in the default
        /// browser. The address text is passed exactly as written.
        /// </summary>
        private void pictureBox18_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://chat.isp.example/chat.php?a=dd4ab&hg=P0NTLUthcmFqP0NTLVRlaHJhbj9TYWxlcy1BaHZhej9TYWxlcy1BbW9sP1NhbGVzLUFyYWs,U2FsZXMtQXJkZWJpbD9TYWxlcy1CYWJvbD9TYWxlcy1Fc2ZhaGFuP1NhbGVzLUdoYWVtc2hhaHI,U2FsZXMtR2hhenZpbj9TYWxlcy1Ib3Jtb3pnYW4,U2FsZXMtS2FyYWo,U2FsZXMtS2FzaGFuP1NhbGVzLUtlcm1hbj9TYWxlcy1Lb3JkZXN0YW4,U2FsZXMtTG9yZXN0YW4,U2FsZXMtTWFzaGFkP1NhbGVzLU1hemFuZGFyYW4,U2FsZXMtT3J1bWllaD9TYWxlcy1Qcm92aW5jZT9TYWxlcy1Rb20,U2FsZXMtUmFzaHQ,U2FsZXMtU2F2ZWg,U2FsZXMtU2VtbmFuP1NhbGVzLVNoYWhyZWtvcmQ,U2FsZXMtU2hpcmF6P1NhbGVzLVRhYnJpej9TYWxlcy1UZWhyYW4,U2FsZXMtWWF6ZD9TYWxlcy1aYWhlZGFuP1NhbGVzLVphbmphbj9TYWxlcy1rZXJtYW5zaGFoP1NhbGVzQ1MtVGVocmFuP2FwcGZvcmFsbD9zdXBwb3J0&rgs=MQ__','','width=609,height=760,left=0,top=0,resizable=yes,menubar=no,location=no,status=yes,scrollbars=yes");
                        
        }

        private void pictureBox12_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://chat.isp.example/chat.php?a=a2c15&intgroup=U2FsZXMtVGVocmFu&hg=Pw__&hcgs=MQ__&htgs=MQ__','','width=900,height=900,left=0,top=0,resizable=yes,menubar=no,location=no,status=yes,scrollbars=yes");
        }

        private void pictureBox19_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://chat.isp.example/chat.php?a=d9fd7&hg=P0NTLUFodmF6P0NTLUFtb2w,Q1MtQmFib2w,Q1MtRXNmYWhhbj9DUy1HaGFlbXNoYWhyP0NTLUdoYXp2aW4,Q1MtS2FyYWo,Q1MtS2VybWFuP0NTLU1hc2hoYWQ,Q1MtTmV5c2hhYnVyP0NTLU5vdXI,Q1MtUW9tP0NTLVJhbXNhcj9DUy1SYXNodD9DUy1TYWxtYW5zaGFocj9DUy1TYXJpP0NTLVNlbW5hbj9DUy1TaGlyYXo,Q1MtVGFicml6P0NTLVRlaHJhbj9DUy1Ub25la2Fib24,Q1MtWmFuamFuP1NhbGVzLVRlaHJhbj9TYWxlc0NTLVRlaHJhbj9hcHBmb3JhbGw,c3VwcG9ydA__&rgs=MQ__','','width=609,height=760,left=0,top=0,resizable=yes,menubar=no,location=no,status=yes,scrollbars=yes");
        }

        private void pictureBox20_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://support.isp.example/visitor/index.php?/LiveChat/Chat/Request/_sessionID=p6jzz2sgl1za92v2vr2gl2xhikevh2zv/_proactive=0/_filterDepartmentID=3/_randomNumber=5/_fullName=/_email=/_promptType=chat#");
        }

        /// <summary>
        /// threadNicDetails reads the card selected in dropDownNic through a cached field, so a
        /// card should be picked before pressing this.
        /// </summary>
        private void btnNicSettings_Click(object sender, EventArgs e)
        {
            Thread connectCheck = new Thread(threadNicDetails);
            connectCheck.Start();
        }

        private void btnIpConfiguration_Click(object sender, EventArgs e)
        {
            Thread connectCheck = new Thread(threadIpConfiguration);
            connectCheck.Start();

        }

        private void btnEnableAcs_Click(object sender, EventArgs e)
        {

            Thread connectCheck = new Thread(threadAcs);
            connectCheck.Start();
        }
        /// <summary>
        /// Copies the selected card name into dropDownNicSelectedItem, which threadNicDetails reads
        /// from its worker thread.
        /// </summary>
        private void dropDownNic_SelectedIndexChanged(object sender, EventArgs e)
        {
            dropDownNicSelectedItem = dropDownNic.Text;
        }

        /// <summary>
        /// Highlights the update button, then starts threadCheckForUpdate unless a previous run is
        /// still alive. threadUpdate must already hold a Thread object, because IsAlive is read
        /// before any assignment here.
        /// </summary>
        private void btnCheckForUpdate_Click(object sender, EventArgs e)
        {

            btnAutoCheck.BackColor = ColorTranslator.FromHtml("");
            btnUtility.BackColor = ColorTranslator.FromHtml("");
            btnSpeedTest.BackColor = ColorTranslator.FromHtml("");
            btnOnlineChat.BackColor = ColorTranslator.FromHtml("");
            btnTechnicalSupport.BackColor = ColorTranslator.FromHtml("");
            btnAcs.BackColor = ColorTranslator.FromHtml("");
            btnModemSettings.BackColor = ColorTranslator.FromHtml("");
            btnCheckForUpdate.BackColor = ColorTranslator.FromHtml("#007f95");
            // While a check is running, a second click only logs a notice and starts no second
            // thread.
            if (threadUpdate.IsAlive)
            {
                f.log("please wait");
            }
            else
            {
                // A finished Thread cannot be restarted, so a new one is created for every check.
                threadUpdate = new Thread(threadCheckForUpdate);
                threadUpdate.Start();

                checkUpdateInBackground = false;

            }    
        }

        #endregion

        private void button4_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.isp.example/downloadtest/default.loco");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.isp.example/Use-Of-Support-Services/default.loco");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.isp.example/Features-Of-Support-Services/default.loco");        
        }

        /// <summary>
        /// Passes the chosen model text to globalData.setBrand first, then shows the matching
        /// picture. Text with no matching case leaves the previous picture in place, but the brand
        /// is still updated.
        /// </summary>
        private void dropDownSelectModem_SelectedIndexChanged(object sender, EventArgs e)
        {

            globalData.setBrand(dropDownSelectModem.Text);
            switch (dropDownSelectModem.Text)
            {
                case "ZyXEL DEL 1201":
                    picModem.Image = brateLix.Properties.Resources.zyxel_del1201;
                    break;

                case "ZyXEL P-660HW":
                    picModem.Image = brateLix.Properties.Resources.p660hwt1;
                    break;
                case "ZyXEL P-660HN":
                    picModem.Image = brateLix.Properties.Resources.zyxel_p660hn;
                    break;
                case "TP-LINK TD-W8901N":
                    picModem.Image = brateLix.Properties.Resources.tplink_w8901n;
                    break;
                case "TP-LINK TD-W8901G":
                    picModem.Image = brateLix.Properties.Resources.tplink_w8901g;
                    break;
                case "TP-LINK TD-W8961N":
                    picModem.Image = brateLix.Properties.Resources.tplink_w8961n;
                    break;
                // Some models have no picture of their own and reuse another model's resource, so
                // two cases can set the same image.
                case "TP-LINK TD-W8961ND":
                    picModem.Image = brateLix.Properties.Resources.tplink_w8961n;
                    break;
                case "TP-LINK TD-W8151N":
                    picModem.Image = brateLix.Properties.Resources.tplink_w8151n;
                    break;
                case "Zoltrix ZW616":
                    picModem.Image = brateLix.Properties.Resources.zoltrix_zw616;
                    break;
                case "Zoltrix ZW919":
                    picModem.Image = brateLix.Properties.Resources.zoltrix_zw919;
                    break;
                case "ASUS DSL N10S":
                    picModem.Image = brateLix.Properties.Resources.asus_n10s;
                    break;
                case "Alfex Wireless 4 Ports":
                    picModem.Image = brateLix.Properties.Resources.alfex_4ports;
                    break;
                case "D-Link DSL-2600U":
                    picModem.Image = brateLix.Properties.Resources.dlink;
                    break;
                case "D-Link DSL-2730U":
                    picModem.Image = brateLix.Properties.Resources.dlink_2730u;
                    break;
                case "D-Link DSL-2730U Old":
                    picModem.Image = brateLix.Properties.Resources.dlink_2730u;
                    break;
                case "D-Link DSL-2740U":
                    picModem.Image = brateLix.Properties.Resources.dlink_2740u;
                    break;
                case "D-Link DSL-2750U":
                    picModem.Image = brateLix.Properties.Resources.dlink_2750u;
                    break;
            }
        }

        /// <summary>
        /// Toggles the firewall from its current state, read through isFirewallEnabled. The button
        /// caption is then set to offer the opposite action. btnWindowsFirewall_Click has already
        /// disabled the controls.
        /// </summary>
        private void threadFirewall()
        {
            bool stat = windows.isFirewallEnabled();
            if (stat)
            {
                windows.setFirewall(false);
                notification("فایروال غیر فعال شد");
                stat = false;
                // Captions are changed through Invoke because this method runs on a worker thread.
                Invoke(new MethodInvoker(delegate {
                    btnWindowsFirewall.Text = "فعال سازی فایروال";
                }));
            }
            else
            {
                windows.setFirewall(true);
                notification("فایروال فعال شد");
                stat = true;
                Invoke(new MethodInvoker(delegate {
                    btnWindowsFirewall.Text = "غیرفعال سازی فایروال";
                })); 
            }
            // Both branches end here, so the controls are re-enabled whichever way the firewall
            // was switched.
            enableAll(true);


        }

    }
}
