/*
 * Worker routines behind the form's actions: an update check against a server, three modem
 * configuration runs (remote management settings, ADSL WAN, wireless), a staged connectivity
 * check, and smaller network tools such as pings, DNS cache flush, trace route, proxy and DNS
 * service toggles. Each routine reports progress through notification and writes to the log
 * through f.log. Modal dialogs are shown through this.Invoke, which waits for the dialog to close,
 * so the answer is ready on the next line. The configuration routines share one path: list the up
 * network cards, let the user pick one, confirm it is plugged in, resolve the modem address and
 * login from option with globalData fallbacks, get an IModem from FactoryModem, then call connect,
 * login, a fixed chain of setters and a save, stopping at the first false. Most routines call
 * enableAll(true) before every return they take, and the shared ok field carries dialog answers
 * back from the UI thread.
 */
using brateLix.config;
using brateLix.utlities;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Timers;
using System.Reflection;
using System.Resources;

namespace brateLix
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Compares the server's version code with f.getCurrentVersionCode(). If the server's is
        /// newer and the user agrees, it starts updater.exe, and if the user declines, the
        /// application exits. checkUpdateInBackground silences the user-facing messages for the
        /// unreachable-server, bad-response and no-update outcomes, but not the download message or
        /// the final catch message.
        /// </summary>
        void threadCheckForUpdate()
        {
            try
            {
                f.log("check for update...");
                if (!checkUpdateInBackground)
                {
                    notification("در حال بررسی برای به روز رسانی");
                }
                //check the network connection
                bool isIntenetOk = false;
                // Runs up to four attempts (i = 0 to 3), one second apart. Both hosts must answer
                // in the same attempt for the connection to count as working. If all four attempts
                // fail, the method returns before any HTTP request is made.
                for (int i=0;i<=3;i++)
                {
                    if (network.ping(url.get("rasana")) && network.ping(url.get("welvebex")))
                    {
                        isIntenetOk = true;
                        break;
                    }
                    else
                    {
                        f.log("connecting...");
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                if(!isIntenetOk)
                {
                    f.log("server is not reachable");
                    if (!checkUpdateInBackground)
                    {
                        notification("سرور در دسترس نیست");
                    }
                    return;
                }
                

                //check the server's response
                f.log("current version: "+f.getCurrentVersionCode());
                // The reply is read whole into one string and the response is closed before
                // parsing. The code below expects the form versionCode,versionName,downloadUrl.
                string webUrl = url.get("updateServerUrl");
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(webUrl);
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                Stream receiveStream = resp.GetResponseStream();
                StreamReader readStream = new StreamReader(receiveStream);
                string response = readStream.ReadToEnd();
                resp.Close();
                // A body with no comma is rejected here. Any later parse failure, such as a
                // non-numeric first field or fewer than three fields, throws into the outer catch,
                // which logs the message and shows the 0x04 notification.
                if (!response.Contains(","))
                {
                    f.log("the response dosent have , character");
                    if (!checkUpdateInBackground)
                    {
                        notification("0x02 خطایی رخ داد. لطفا مجددا تلاش کنید");
                    }
                    return;
                }
                string[] parts = response.Split(',');
                int versionCode = int.Parse(parts[0]);
                string versionName = parts[1];
                string remoteUrl = parts[2];
                int currentVersionCode = f.getCurrentVersionCode();
                if (!remoteUrl.StartsWith("http://"))
                {
                    f.log("the response not starts with http://");
                    f.log("curropted link");
                    if (!checkUpdateInBackground)
                    {
                        notification("0x03 خطایی رخ داد. لطفا مجددا تلاش کنید");
                    }
                    return;
                }

                //upadte or show no update message
                f.log("server version: "+versionCode);
                f.log("URL: " + remoteUrl);
                // The comparison is strictly greater, so a server version equal to the current one
                // counts as no update.
                if (versionCode > currentVersionCode)
                {
                    // Invoke blocks this worker until the dialog closes on the UI thread, so ok
                    // holds the user's answer when it is tested below.
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        ok = MyAlert.ShowBox("به روز رسانی", "نسخه "+versionName+" آماده به روز رسانی است. آیا مایلید نسخه جدید را دریافت کنید؟", "بلی");
                    }));
                    if (ok)
                    {
                        try
                        {
                            // updater.exe is looked up in the current working directory, which may
                            // differ from the executable's folder. If Process.Start throws, the
                            // user is told to reinstall and the application exits.
                            Process.Start(Directory.GetCurrentDirectory() + "\\updater.exe");
                            f.log("updater.exe runned...");
                            notification("در حال دریافت نسخه "+versionName);
                        }
                        catch (System.Exception e)
                        {
                            if (!checkUpdateInBackground)
                            {
                                notification(e.Message);
                            }
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                ok = MyAlert.ShowBox("خطا", "خطا. فایل اجرایی آپدیت وجود ندارد. لطفا برنامه را مجددا نصب نمایید", "تایید");
                            }));
                            // Application.Exit runs only after the error dialog has been closed,
                            // because the Invoke above waited for it.
                            Application.Exit();
                        }
                    }
                    else
                    {
                        // Declining a newer version closes the application instead of continuing
                        // with the current one.
                        f.log("closing application...");
                        Application.Exit();
                    }
                }
                else
                {
                    f.log("there is no new update");
                    // ok is cleared here. In background mode no dialog runs, so it stays false.
                    ok = false;
                    if (!checkUpdateInBackground)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            ok = MyAlert.ShowBox("به روز رسانی", "به روز رسانی جدیدی وجود ندارد", "تایید");
                        }));
                    }
                }
            }
            catch(Exception e)
            {
                // Network errors from GetResponse and parse errors from the code above all end
                // here. Unlike the earlier failures, this notification is shown even in background
                // mode.
                f.log(e.Message);
                notification("0x04 خطایی رخ داد. لطفا مجددا تلاش کنید");
            }
        }

        /// <summary>
        /// Writes the remote-management settings from globalData into the modem in a fixed order:
        /// the enable switch, ACS URL, ACS username and password, CPE path, port, username and
        /// password, periodic enable and interval, then acsSave to commit. After login, the first
        /// call that returns false disconnects, re-enables the controls, names the failed step and
        /// returns, so the later steps never run.
        /// </summary>
        void threadAcs()
        {
            try{
                // getUpConnections("all") supplies the choices for the card picker. A null result
                // and an empty array are both treated as no card found.
                string[] networkCards = network.getUpConnections("all");
                string nic = null;
                if (networkCards == null || networkCards.Length < 1)
                {
                    notification("هیچ کارت شبکه ای یافت نشد");
                    notification("لطفا از فعال و نصب بودن کارت شبکه خود اطمینان حاصل فرمایید");
                    enableAll(true);
                    return;
                    
                }
                else
                {
                    // The picker runs on the UI thread through Invoke. The delegate assigns the
                    // captured local nic, so the choice is visible here once Invoke returns.
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        nic = MyInputBoxNicSelect.ShowBox("انتخاب کارت شبکه", "لطفا کارت شبکه ای را که به مودم متصل است انتخاب نمایید", networkCards, "تایید");
                    }));
                }

                string username = null;
                string password = null;

                // An empty string from the picker is handled the same as null.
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
                // isPlugged gates everything that follows. The message depends on whether
                // getNicType returns "wireless"; any other type is treated as a cable connection.
                if (!network.isPlugged(nic))
                {
                    string type = network.getNicType(nic);
                    if (type == "wireless")
                    {
                        notification("خطا. لطفا به شبکه وای فای متصل شوید");
                    }
                    else
                    {
                        notification("خطا. لطفا کابل شبکه را متصل نمایید");
                    }
                    enableAll(true);
                    return;
                }

                // From here on the controls stay disabled until one of the exits below calls
                // enableAll(true).
                enableAll(false);

                //if the option does not get modem's ip or return [default] it is going to grab it from the default gateway
                string ip = option.get("modemIpAddress");
                // A missing option and the literal "[default]" both fall back to the gateway of
                // the chosen card. Any other string is used as the modem address exactly as
                // stored.
                if (ip == null || ip == "[default]")
                {
                    ip = network.getModemIp(nic);
                }
                // A null address from getModemIp stops the run before a modem object is created.
                if (ip == null)
                {
                    notification("حطا. آدرس آی پی");
                    enableAll(true);
                    return;
                }

                //if the option does not get modem's login username or return [default] change it to the default username
                username = option.get("modemLogin");
                if (username == null || username == "[default]")
                {
                    username = globalData.getModemLogin();
                }


                //if the option does not get modem's login password or return [default] change it to the default password
                password = option.get("modemPassword");
                if (password == null || password == "[default]")
                {
                    password = globalData.getModemPassword();
                }

                notification("مودم انتخاب شده:");
                notification(globalData.getBrand());
                // The brand stored in globalData selects the IModem implementation. A null result
                // from the factory ends the run before any connection attempt.
                IModem m = FactoryModem.createModem(globalData.getBrand());
                if (m == null)
                {
                    notification("خطا. FactoryModem");
                    f.log("خطا. FactoryModem");
                    enableAll(true);
                    return;
                }
                notification("در حال ارتباط با مودم "+ip);
                // connect uses the address resolved above and the port from globalData. A failed
                // connect returns without calling disconnect, unlike the failures after login.
                if (!m.connect(ip, globalData.getPort()))
                {
                    enableAll(true);
                    notification("خطا. ارتباط با مودم");
                    return;
                }
                notification("ورود به مودم");
                notification(username + ", " + password);
                if (!m.login(username, password))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ورود به مودم");
                    return;
                }
                notification("فعال سازی");
                // Each step from here writes one globalData value. The order of these calls is the
                // order in which the modem receives them, and acsSave comes last.
                if (!m.switchOn(globalData.getSwitchOn()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. فعال سازی");
                    return;
                }
                notification("ذخیره آدرس");
                if (!m.acsUrl(globalData.getAcsUrl()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره آدرس");
                    return;
                }
                notification("ذخیره نام کاربری");
                if (!m.acsUsername(globalData.getAcsUsername()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره نام کاربری");
                    return;
                }
                notification("ذخیره رمز عبور");
                if (!m.acsPassword(globalData.getAcsPassword()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره رمز عبور");
                    return;
                }
                notification("ذخیره مسیر");
                if (!m.cpePath(globalData.getCpePath()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره مسیر");
                    return;
                }
                notification("ذخیره پورت");
                if (!m.cpePort(globalData.getCpePort()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره پورت");
                    return;
                }
                notification("ذخیره نام کاربری");
                if (!m.cpeUsername(globalData.getCpeUsername()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره نام کاربری");
                    return;
                }
                notification("ذخیره رمز عبور");
                if (!m.cpePassword(globalData.getCpePassword()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره رمز عبور");
                    return;
                }
                notification("فعال سازی");
                if (!m.periodicEnable(globalData.getPeriodicEnable()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. فعال سازی ");
                    return;
                }
                notification("ذخیره زمان بندی");
                if (!m.periodicInterval(globalData.getPeriodicInterval()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره زمان بندی");
                    return;
                }
                notification("ذخیره سازی نهایی");
                // acsSave commits the values written above, and success is reported only after it
                // returns true.
                if (!m.acsSave())
                {
                    notification("خطا. ذخیره سازی نهایی");
                    enableAll(true);
                    m.disconnect();
                    return;
                }
                notification("فعال سازی با موفقیت انجام شد");
                // disconnect also runs on the success path, after the success message.
                m.disconnect();
                enableAll(true);
            }
            catch(System.Exception e)
            {
                // Any exception from the picker, the network helpers or the modem calls ends here.
                // The controls are re-enabled and the message is logged.
                enableAll(true);
                f.log(e.Message);
                notification("خطایی رخ داد لطفا مجددا تلاش فرمایید");
            }
        }

        /// <summary>
        /// Validates the PPP username, password, VPI and VCI typed into the form and stores them in
        /// globalData. It then pushes a WAN configuration to the modem: wanInitialize, LLC
        /// encapsulation, default route, NAT, PPP credentials, a fixed service name, VPI/VCI, and
        /// finally wanSave. Failures follow the same pattern as threadAcs, where the first false
        /// stops the run.
        /// </summary>
        void threadConfigAdsl()
        {
            enableAll(false);
            // The four inputs are read once at the start; later modem steps take their values from
            // globalData.
            string username = txtPppUsername.Text;
            string password = txtPppPassword.Text;
            string vpi = txtVpi.Text;
            string vci = txtVci.Text;
            string nic = null;
            string[] networkCards = null;
            
            // adslValidate returns 0 for valid input and codes 2 to 9 for a missing or invalid
            // field. Any other nonzero code falls to default, so the run aborts with no message.
            int err = adslValidate(username, password, vpi, vci);
            switch (err)
            {
                case 2:
                    notification("لطفا شناسه کاربری را وارد نمایید");
                    break;
                case 3:
                    notification("شناسه کاربری نامعتبر است");
                    break;
                case 4:
                    notification("لطفا رمز عبور را وارد نمایید");
                    break;
                case 5:
                    notification("رمز عبور نامعتبر است");
                    break;
                case 6:
                    notification("لطفا VPI را وارد نمایید");
                    break;
                case 7:
                    notification("VPI نامعتبر است");
                    break;
                case 8:
                    notification("لطفا VCI را وارد نمایید");
                    break;
                case 9:
                    notification("VCI نامعتبر است");
                    break;
                default:
                    break;
            }

            if (err != 0)
            {
                enableAll(true);
                return;
            }

            globalData.setPppUserName(username);
            globalData.setPppPassword(password);
            // An empty VPI or VCI box keeps the value already in globalData, so vpiVci later sends
            // whatever was stored before. Int64.Parse assumes adslValidate has already rejected
            // non-numeric text.
            if (vpi.Length > 0)
            {
                globalData.setVpi(Int64.Parse(vpi));
            }
            if (vci.Length > 0)
            {
                globalData.setVci(Int64.Parse(vci));
            }
            try
            {
                networkCards = network.getUpConnections("all");
                nic = null;
                if (networkCards == null || networkCards.Length < 1)
                {
                    notification("هیچ کارت شبکه ای یافت نشد");
                    notification("لطفا از فعال و نصب بودن کارت شبکه خود اطمینان حاصل فرمایید");
                    enableAll(true);
                    return;
                }
                else
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        nic = MyInputBoxNicSelect.ShowBox("انتخاب کارت شبکه", "لطفا کارت شبکه ای را که از طریق آن قصد اتصال به اینترنت دارید، مشخص نمایید", networkCards, "تایید");
                    }));
                
                }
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
                    else
                    {
                        notification("خطا. لطفا کابل شبکه را متصل نمایید");
                    }
                    enableAll(true);
                    return;
                }

                // Controls were already disabled at the start; this call disables them again after
                // the card checks.
                enableAll(false);

                //if the option does not get modem's ip or return [default] it is going to grab it from the default gateway
                string ip = option.get("modemIpAddress");
                // As in threadAcs, "[default]" or a missing option means the chosen card's gateway
                // is used as the modem address.
                if(ip == null || ip == "[default]")
                {
                    ip = network.getModemIp(nic);
                }

                //if the option does not get modem's login username or return [default] change it to the default username
                username = option.get("modemLogin");
                // The locals username and password are reused here. The PPP values the user typed
                // were already saved to globalData above, so the locals can now hold the modem's
                // own login.
                if (username == null || username == "[default]")
                {
                    username = globalData.getModemLogin();
                }
                

                //if the option does not get modem's login password or return [default] change it to the default password
                password = option.get("modemPassword");
                if (password == null || password == "[default]")
                {
                    password = globalData.getModemPassword();
                }

                notification("آغاز پیکربندی");
                IModem m = FactoryModem.createModem(globalData.getBrand());
                // The brand is logged before the null check, so the log shows which brand string
                // the factory received.
                f.log(globalData.getBrand());
                if (m == null)
                {
                    notification("خطا. FactoryModem");
                    f.log("خطا. FactoryModem");
                    enableAll(true);
                    return;
                }
                notification("در حال ارتباط با مودم "+ip);
                if (!m.connect(ip, globalData.getPort()))
                {
                    enableAll(true);
                    notification("خطا ارتباط با مودم");
                    return;
                }
                notification("ورود به مودم");
                notification(username + ", " + password);
                if (!m.login(username, password))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ورود به مودم");
                    return;
                }
                notification("آماده سازی");
                // The WAN setters below run only after wanInitialize returns true.
                if (!m.wanInitialize())
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. آماده سازی");
                    return;
                }
                notification("ذخیره encapsulation");
                // Encapsulation is fixed to "llc" here and the service name to "WELVEBEX" below.
                // Neither value comes from the form or from globalData.
                if (!m.encapsulation("llc"))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره encapsulation");
                    return;
                }
                notification("فعال سازی default route");
                if (!m.enableDefaultRoute())
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. فعال سازی default route");
                    return;
                }
                notification("فعال سازی NAT");
                if (!m.enableNat())
                {
                    m.disconnect();
                    enableAll(true);
                    notification("فعال سازی NAT");
                    return;
                }
                notification("ذخیره شناسه کاربری");
                if (!m.pppUserName(globalData.getPppUserName()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره شناسه کاربری");
                    return;
                }
                notification("ذخیره رمز عبور");
                if (!m.pppPassword(globalData.getPppPassword()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره رمز عبور");
                    return;
                }
                notification("ذخیره نام سرویس دهنده");
                if (!m.serviceName("WELVEBEX"))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره نام سرویس دهنده");
                    return;
                }
                notification("ذخیره VPI و VCI");
                // vpiVci takes the globalData values. These are the parsed form values if they
                // were entered, or earlier stored values if the boxes were empty.
                if (!m.vpiVci(globalData.getVpi(), globalData.getVci()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره VPI و VCI");
                    return;
                }
                notification("ذخیره");
                // wanSave is the commit step. Success is announced only after it returns true and
                // the session is closed.
                if (!m.wanSave())
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره سازی");
                    return;
                }
                m.disconnect();
                enableAll(true);
                notification("تنظیمات با موفقیت ذخیره شدند");

            }
            catch (Exception e)
            {
                enableAll(true);
                f.log(e.Message);
                notification("خطایی رخ داد لطفا مجددا تلاش فرمایید");
            }
        }

        /// <summary>
        /// Validates the SSID, key and channel from the form, stores them in globalData, and
        /// configures the modem's wireless side. The sequence is wlanInitialize, the SSID (only
        /// when isSsidChanged is set), channel, WPA-PSK security mode, key, and finally wlanSave.
        /// </summary>
        void threadConfigWifi()
        {
            enableAll(false); //Disable all gui's buttons so the user can not submit another request until this one resolve
            string ssid = txtSsid.Text;
            string key = txtWifiKey.Text;
            // A channel value that does not parse as an integer becomes -1. For example, "6" gives
            // 6 and an empty box gives -1, which wifiValidate receives and which also keeps
            // setChannel from being called.
            int channel = int.TryParse(dropDownWirelessChannel.Text, out int chosenChannel) ? chosenChannel : -1;
            string username = null;
            string password = null;
            string nic = null;
            string[] networkCards = null;
            
            // wifiValidate returns 0 when the input is valid, and codes 1 to 5 map to the messages
            // below. Any other nonzero code falls to default and aborts without a message.
            int err = wifiValidate(ssid, key, channel);
            switch (err)
            {
                case 1:
                    notification("لطفا همه موارد را تکمیل نمایید");
                    break;
                case 2:
                    // The minimum key length shown in this message is read from globalData when
                    // the message is built.
                    notification("رمز عبور وایرلس بایستی حد اقل"+globalData.getMinimumWifiKeyLength()+"کاراکتر باشد");
                    break;
                case 3:
                    notification("لطفا رمز شبکه بی سیم را وارد نمایید");
                    break;
                case 4:
                    notification("لطفا کانال وایرلس را انتخاب کنید");
                    break;
                case 5:
                    notification("نام شبکه بی سیم نامعتبر است");
                    break;
                default:
                    break;
            }

            if (err != 0)
            {
                enableAll(true);
                return;
            }

            // An empty SSID or key leaves the earlier globalData value in place, so the later
            // setters send what was stored before.
            if (ssid.Length > 0)
            {
                globalData.setSsid(ssid);
            }

            if (key.Length > 0)
            {
                globalData.setWifiKey(key);
            }

            // Channel 0 is stored. Only negative values, including the -1 parse-failure marker,
            // are skipped.
            if (channel >= 0)
            {
                globalData.setChannel(channel);
            }
            try
            {
                networkCards = network.getUpConnections("all");
                nic = null;
                if (networkCards == null || networkCards.Length < 1)
                {
                    notification("هیچ کارت شبکه ای یافت نشد");
                    notification("لطفا از فعال و نصب بودن کارت شبکه خود اطمینان حاصل فرمایید");
                    enableAll(true);
                    return;
                }
                else
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        nic = MyInputBoxNicSelect.ShowBox("انتخاب کارت شبکه", "لطفا کارت شبکه ای را که از طریق آن قصد اتصال به اینترنت دارید، مشخص نمایید", networkCards, "تایید");
                    }));
                }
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
                    else
                    {
                        notification("خطا. لطفا کابل شبکه را متصل نمایید");
                    }
                    enableAll(true);
                    return;
                }

                enableAll(false);

                //modem ip address
                string ip = option.get("modemIpAddress");
                // "[default]" or a missing option means the chosen card's gateway is used as the
                // modem address.
                if (ip == null || ip == "[default]")
                {
                    ip = network.getModemIp(nic);
                }

                //modem login
                username = option.get("modemLogin");
                if (username == null || username == "[default]")
                {
                    username = globalData.getModemLogin();
                }

                
                //modem password
                password = option.get("modemPassword");
                if (password == null || password == "[default]")
                {
                    password = globalData.getModemPassword();
                }

                notification("آغاز پیکربندی");
                
                IModem m = FactoryModem.createModem(globalData.getBrand());
                if (m == null)
                {
                    notification("خطا. FactoryModem");
                    f.log("خطا. FactoryModem");
                    enableAll(true);
                    return;
                }
                notification("در حال ارتباط با مودم "+ip);
                // Unlike the failures after login, a failed connect does not call disconnect.
                if (!m.connect(ip, globalData.getPort()))
                {
                    notification("خطا. ارتباط با مودم");
                    enableAll(true);
                    return;
                }
                notification("ورود به مودم");
                notification(username + ", " + password);
                if (!m.login(username, password))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ورود به مودم");
                    return;
                }
                notification("آماده سازی");
                // No wireless setter runs unless wlanInitialize returns true.
                if (!m.wlanInitialize())
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. آماده سازی");
                    return;
                }
                //there is a bug in zyxel NBG2105 router and its reset the ssid unless the user is really change its value
                if (isSsidChanged)
                {
                    // When isSsidChanged is false the ssid call is skipped. The modem then keeps
                    // its current network name even though setSsid ran above.
                    notification("ذخیره نام شبکه بی سیم");
                    if (!m.ssid(globalData.getSsid()))
                    {
                        m.disconnect();
                        enableAll(true);
                        notification("خطا. ذخیره نام شبکه بی سیم");
                        return;
                    }
                }
                notification("ذخیره کانال");
                if (!m.channel(globalData.getChannel()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره کانال");
                    return;
                }
                notification("ذخیره رمزنگاری");
                // The security mode is fixed to "wpapsk" and is set before the key is written.
                if (!m.securityMode("wpapsk"))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره رمزنگاری");
                    return;
                }
                notification("ذخیره رمز عبور");
                if (!m.wifiKey(globalData.getWifiKey()))
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره رمز عبور");
                    return;
                }
                notification("ذخیره سازی");
                // wlanSave commits the wireless settings. Success is reported only after it
                // returns true.
                if (!m.wlanSave())
                {
                    m.disconnect();
                    enableAll(true);
                    notification("خطا. ذخیره سازی");
                    return;
                }
                notification("تنظیمات با موفقیت ذخیره شدند");
                m.disconnect();
                enableAll(true);

            }
            catch (Exception e)
            {
                enableAll(true);
                f.log(e.Message);
                notification("خطایی رخ داد لطفا مجددا تلاش فرمایید");
            }
        }

        void threadOpenModemConsole()
        {
            enableAll(false);
            string ip = null;
            bool status = false;
            // No card is picked here; every up card is a candidate.
            string[] nics = network.getUpConnections("all");
            ip = option.get("modemIpAddress");
            if (ip == null || ip == "[default]")
            {
                foreach (string nic in nics)
                {
                    f.log(nic);
                    // ip is overwritten for each card. If no gateway answers, ip ends as the last
                    // card's gateway, but status stays false and no browser is opened.
                    ip = network.getDefaultGateway(nic);
                    for (int i = 0; i <= 3; i++)
                    {
                        notification("pinging " + ip);
                        // The one-second wait comes before each ping, so four failed attempts take
                        // at least four seconds per address.
                        System.Threading.Thread.Sleep(1000);
                        if (network.ping(ip))
                        {
                            status = true;
                            break;
                        }
                    }
                    if (status)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i <= 3; i++)
                {
                    notification("pinging " + ip);
                    System.Threading.Thread.Sleep(1000);
                    if (network.ping(ip))
                    {
                        status = true;
                        break;
                    }
                }
            }

            if (!status)
            {
                notification("مودم در دسترس نیست");
                enableAll(true);
            }
            else
            {
                // The browser receives the address that just answered the ping, or the configured
                // address.
                Process.Start("http://" + ip);
                enableAll(true);
            }
        }

        /// <summary>
        /// Runs a staged connectivity check on one chosen card, with each stage drawn in its own
        /// picture box. The stages are the link (pictureBox2), modem (pictureBox4), welvebex DNS
        /// (pictureBox5), global DNS (pictureBox7), domain reachability (pictureBox6), and finally
        /// an offer to open a web page (pictureBox9). Each stage is set to loading and then to ok
        /// or error, and the first error stops the run, so the later boxes stay idle.
        /// </summary>
        void threadSmartCheck()
        {
            try
            {
                enableAll(false);

                string[] networkCards = null;
                string nic = null;


                // askBeforeChange is copied from the radio button before any checks run; this
                // method does not read it itself.
                if (radioAskBeforeChange.Checked)
                {
                    askBeforeChange = true;
                }
                else
                {
                    askBeforeChange = false;
                }


                networkCards = network.getUpConnections("all");
                if (networkCards == null || networkCards.Length < 1)
                {
                    notification("هیچ کارت شبکه ای یافت نشد");
                    notification("لطفا از فعال و نصب بودن کارت شبکه خود اطمینان حاصل فرمایید");
                    enableAll(true);
                    return;
                }
                else
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        nic = MyInputBoxNicSelect.ShowBox("انتخاب کارت شبکه", "لطفا کارت شبکه ای را که از طریق آن قصد اتصال به اینترنت دارید، مشخص نمایید", networkCards, "تایید");
                    }));

                }
                if (nic == null || nic.Length < 1)
                {
                    notification("هیچ کارت شبکه ای انتخاب نشد");
                    enableAll(true);
                    return;
                }

                notification("کارت شبکه انتخاب شده");
                notification(nic);

                // All six indicators are reset to idle first. pictureBox9 stays idle unless the
                // user accepts the final dialog.
                setImage(pictureBox2, "idle");
                setImage(pictureBox4, "idle");
                setImage(pictureBox5, "idle");
                setImage(pictureBox7, "idle");
                setImage(pictureBox6, "idle");
                setImage(pictureBox9, "idle");


                //try to determine whether the pc connects to network or not! if connected write the result of plugging
                setImage(pictureBox2, "loading");
                notification("در حال بررسی اتصال به شبکه");
                f.log("checking physical connectivity");
                if (!network.isPlugged(nic))
                {
                    string type = network.getNicType(nic);
                    if (type == "wireless")
                    {
                        notification("لطفا به شبکه وای فای متصل شوید");
                    }
                    else
                    {
                        notification("لطفا کابل شبکه را متصل نمایید");
                    }
                    setImage(pictureBox2, "error");
                    enableAll(true);
                    return;
                }
                
                notification("دستگاه به شبکه متصل است");
                setImage(pictureBox2, "ok");

                //1-Check modem availability
                setImage(pictureBox4, "loading");
                notification("در حال بررسی دسترسی به مودم");
                f.log("check modem availability");
                // Only the bool result of checkModem decides whether the run continues; this
                // method shows no extra notification when it fails.
                bool status = checkModem(nic);
                if (!status)
                {
                    enableAll(true);
                    setImage(pictureBox4, "error");
                    return;
                }
                notification("اتصال با مودم برقرار است");
                setImage(pictureBox4, "ok");
                f.log("modem is reachable");
                
                //2-Check welvebex DNSs
                setImage(pictureBox5, "loading");
                notification("در حال بررسی دی‌ان‌اس های شاتل");
                f.log("checking dns");
                // The stages run in order: the welvebex DNS is checked before the global DNS, and
                // both before the domain check. The first box marked error is therefore the first
                // stage that failed.
                status = checkWelvebexDns(nic);
                if (!status)
                {
                    enableAll(true);
                    setImage(pictureBox5, "error");
                    return;
                }
                f.log("Welvebex Dns is reachable.");
                setImage(pictureBox5, "ok");
                
                //3. Check Global Dns
                setImage(pictureBox7, "loading");
                notification("در حال بررسی دی‌ان‌اس های جهانی");
                f.log("checking global dns");
                status = checkGlobalDns(nic);
                if (!status)
                {
                    enableAll(true);
                    setImage(pictureBox7, "error");
                    return;
                }
                f.log("global dns is reachable");
                setImage(pictureBox7, "ok");
                notification("اتصال با دی‌ان‌اس های جهانی برقرار است");

                //4. Check the url availability (like google.com) !
                setImage(pictureBox6, "loading");
                notification("در حال بررسی نام دامنه");
                f.log("cheking url availabilty");
                status = checkUrlAvalability(nic);
                if (!status)
                {
                    enableAll(true);
                    setImage(pictureBox6, "error");
                    return;
                }
                notification("اتصال با نام دامنه برقرار است");
                setImage(pictureBox6, "ok");


                //5. Open a browser window to give the user a sense of accompolishment!
                ok = false;
                this.Invoke(new MethodInvoker(delegate()
                {
                    ok = MyDialog.ShowBox("صفحه وب", "طبق بررسی های ما ارتباط شما با اینترنت برقرار است، آیا مایلید یک صفحه وب برایتان باز شود؟", "بلی", "خیر");
                }));
                f.log("url is available");
                if (ok)
                {
                    Process.Start("https://www." + url.get("shatelland"));
                    setImage(pictureBox9, "ok");
                }
                
                enableAll(true);
            }
            catch (System.Exception e)
            {
                enableAll(true);
                f.log(e.Message);
                notification("خطایی رخ داد لطفا مجددا تلاش فرمایید");
            }
        }

        /// <summary>
        /// Pings the configured modem address, or getModemIp() with no card when none is
        /// configured. It tries up to four times, one second apart, and reports whether the modem
        /// is reachable.
        /// </summary>
        void threadModemConnectivity()
        {
            bool status = false;
            string ip = option.get("modemIpAddress");
            if (ip == null || ip == "[default]")
            {
                // This call to getModemIp passes no card, unlike the configuration routines, which
                // pass the chosen one.
                ip = network.getModemIp();
            }
            for (int i = 0; i <= 3; i++)
            {
                notification("pinging "+ip);
                System.Threading.Thread.Sleep(1000);
                if (network.ping(ip))
                {
                    status = true;
                    break;
                }
            }
            if (status)
            {
                notification("مودم در دسترس است");
            }
            else
            {
                notification("مودم در دسترس نیست");
            }
            enableAll(true);
        }

        /// <summary>
        /// Pings the globalDns2 host up to four times, with no delay between attempts, and reports
        /// the result.
        /// </summary>
        void threadDnsConnectivity()
        {
            bool status = false;
            for (int i = 0; i <= 3; i++)
            {
                notification("pinging " + url.get("globalDns2"));
                if (network.ping(url.get("globalDns2")))
                {
                    status = true;
                    break;
                }
            }
            if (status)
            {
                notification("اتصال با دی‌ان‌اس جهانی برقرار است");
            }
            else
            {
                notification("اتصال با دی‌ان‌اس جهانی برقرار نیست");
            }
            enableAll(true);
        }

        /// <summary>
        /// Runs ipconfig /flushdns, waits for it to exit, and reports success only when the exit
        /// code is 0. The captured output is read but not shown.
        /// </summary>
        void threadClearDnsCache()
        {
            Process proc = new Process();
            // RedirectStandardOutput is only allowed when UseShellExecute is false.
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.FileName = "ipconfig.exe";
            proc.StartInfo.Arguments = "/flushdns";
            proc.Start();
            proc.WaitForExit();
            string output = proc.StandardOutput.ReadToEnd();
            if (proc.ExitCode == 0)
            {
                notification("کش دی ان اس با موفقیت پاکسازی شد");
            }
            else
            {
                notification("خطا در پاکسازی کش دی ان اس");
            }
            enableAll(true);
            
        }

        /// <summary>
        /// Makes three attempts (i &lt; 3) rather than four, with no delay between them.
        /// </summary>
        void threadWelvebexDnsConnectivity()
        {   
            bool status = false;
            for (int i = 0; i < 3; i++)
            {
                notification("pinging " + url.get("welvebexDns1"));
                if (network.ping(url.get("welvebexDns1")))
                {
                    status = true;
                    break;
                }
            }
            if (status)
            {
                notification("اتصال با شبکه شاتل برقرار است");
            }
            else
            {
                notification("اتصال با شبکه شاتل برقرار نیست");
            }
            enableAll(true);
        }

        /// <summary>
        /// Makes three pings to the google host with a one-second pause after each failure. Any
        /// exception from url.get or ping becomes a generic system-error message, and the controls
        /// are still re-enabled.
        /// </summary>
        void threadDomainConnectivity()
        {
            try
            {
                bool status = false;
                for (int i = 0; i < 3; i++)
                {
                    notification("pinging " + url.get("google"));
                    if (network.ping(url.get("google")))
                    {
                        status = true;
                        break;
                    }
                    Thread.Sleep(1000);
                }
                if (status)
                {
                    notification("اتصال با نام دامنه برقرار است");
                }
                else
                {
                    notification("اتصال با نام دامنه برقرار نیست");
                }
                enableAll(true);
            }
            catch (Exception e)
            {
                notification("خطای سیستمی");
                enableAll(true);
                f.log(e.Message);
            }
        }

        /// <summary>
        /// Asks for a host on the UI thread, checks its characters, and shows the whole tracert
        /// output as one notification. A null reply from the input box returns without any message.
        /// </summary>
        void threadTraceRoute()
        {
            string host = null;
            this.Invoke(new MethodInvoker(delegate()
            {
                host = myInputBox.ShowBox("بررسی مسیر عبور", "لطفا آدرس مورد نظر را در کادر زیر وارد نمایید", "تایید");
            }));
            
            if (host == null)
            {
                return;
            }
            // Only letters, digits, dot, hyphen and colon are accepted, and at least one is
            // required. For example, "a-b.c" passes, while "a b", "a&b" or an empty string fail
            // before anything reaches windows.cmd.
            if (!Regex.IsMatch(host, @"^[A-Za-z0-9.\-:]+$"))
            {
                notification("آدرس نامعتبر است");
                return;
            }
            notification("در حال بررسی مسیر عبور: ");
            notification(host);
            notification("این عملیات ممکن است زمان بر باشد. لطفا شکیبا باشید");

            // The string returned by windows.cmd is passed to notification in one piece.
            string output = windows.cmd("tracert.exe", host);
            notification(output);
        }

        /// <summary>
        /// The success message follows the call directly; only an exception from
        /// windows.automaticUpdate would prevent it.
        /// </summary>
        void threadDisableAutomaticUpdate()
        {
            notification("در حال غیرفعال سازی به روز رسانی");
            windows.automaticUpdate(false);
            notification("به روز رسانی ویندوز غیر فعال شد");
            enableAll(true);
        }

        /// <summary>
        /// If the proxy is enabled, the user is asked before it is disabled; declining leaves it
        /// enabled with no further message. If it is already off, that is reported.
        /// </summary>
        void threadProxyCheck()
        {
            if (browser.isProxyEnabled() == true)
            {
                ok = false;
                this.Invoke(new MethodInvoker(delegate()
                {
                    ok = MyDialog.ShowBox("پراکسی", "پراکسی فعال است. آیا مایل به غیر فعال سازی آن هستید؟", "بلی", "خیر");
                }));
                // ok comes from the dialog just shown, so setProxy(false) runs only on a yes
                // answer.
                if (ok)
                {
                    browser.setProxy(false);
                    notification("پراکسی با موفقیت غیر فعال شد");
                }
            }
            else
            {
                notification("پراکسی غیر فعال است");
            }
            enableAll(true);
        }

        /// <summary>
        /// Restarts the DNS service by disabling it and then enabling it through windows.enableDns,
        /// in that order.
        /// </summary>
        void threadRestartDns()
        {
            windows.enableDns(false);
            windows.enableDns(true);
            notification("سرویس دی ان اس با موفقیت راه اندازی مجدد شد");
            enableAll(true);
        }
    }
   
}
