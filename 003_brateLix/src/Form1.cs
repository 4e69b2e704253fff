/*
 * Runs the form's connection repair steps. Each check method pings a target, and if the ping fails
 * it changes one network setting, pings again, and returns true once the target answers and the
 * change is kept. Before a change, the current IP or DNS setup is copied into the form's
 * STACK_CURRENT_* fields and the dnsObtainedAutomatically flag, and refusals and failed retries
 * restore from them, so each save must run before the restore that reads it. When askBeforeChange
 * is set, confirmation dialogs run through Invoke and the shared ok field carries the answer back.
 * The helper methods update picture boxes and the progress bar, while the check methods block with
 * Thread.Sleep between attempts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Control = System.Windows.Forms.Control;
using Point = System.Drawing.Point;
using brateLix.Properties;
using brateLix.comm;
using brateLix.utlities;

namespace brateLix {
    /// <summary>
    /// main GUI class
    /// </summary>
    public partial class Form1 : Form {
        /// <summary>
        /// Picks one of nineteen meter images by cutting value into bands 160 wide. Values of zero
        /// or less show percent_0, (0,160) shows percent_5, and each later band of 160 steps the
        /// image up by five, through [2720,2880) which shows percent_90. For example, 500 falls in
        /// [480,640) and shows percent_20. Every branch sets the image through Invoke, so the
        /// method can be called from a thread other than the UI thread.
        /// </summary>
        public void setMeter(PictureBox pictureBox, double value) {
            if (value <= 0) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_0;
                }));
            } else if (value > 0 && value < 160) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_5;
                }));
            } else if (value >= 160 && value < 320) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_10;
                }));
            } else if (value >= 320 && value < 480) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_15;
                }));
            } else if (value >= 480 && value < 640) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_20;
                }));
            } else if (value >= 640 && value < 800) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_25;
                }));
            } else if (value >= 800 && value < 960) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_30;
                }));
            } else if (value >= 960 && value < 1120) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_35;
                }));
            } else if (value >= 1120 && value < 1280) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_40;
                }));
            } else if (value >= 1280 && value < 1440) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_45;
                }));
            } else if (value >= 1440 && value < 1600) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_50;
                }));
            } else if (value >= 1600 && value < 1760) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_55;
                }));
            } else if (value >= 1760 && value < 1920) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_60;
                }));
            } else if (value >= 1920 && value < 2080) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_65;
                }));
            } else if (value >= 2080 && value < 2240) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_70;
                }));
            } else if (value >= 2240 && value < 2400) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_75;
                }));
            } else if (value >= 2400 && value < 2560) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_80;
                }));
            } else if (value >= 2560 && value < 2720) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_85;
                }));
            } else if (value >= 2720 && value < 2880) {
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_90;
                }));
            } else {
                // Values of 2880 and above reach this branch and are logged before the top image
                // is shown. NaN also lands here, because every comparison above is false for it.
                f.log("out of range: " + value);
                this.Invoke((MethodInvoker)(delegate ()
                {
                    pictureBox.Image = Resources.percent_95;
                }));
            }
        }

        /// <summary>
        /// Maps a state word to an icon. The image is assigned directly, without Invoke, so unlike
        /// setMeter and setProgress this must be called on the UI thread that owns pictureBox.
        /// </summary>
        public void setImage(PictureBox pictureBox, string state) {
            switch (state) {
                case "loading":
                    pictureBox.Image = Resources.loading__6_1;
                    break;

                case "ok":
                    pictureBox.Image = Resources.tick_new;
                    break;

                case "error":
                    pictureBox.Image = Resources.error_new;
                    break;

                case "idle":
                    pictureBox.Image = Resources.idle_new;
                    break;
                // Any other word, including a differently cased one such as "OK", leaves the
                // current image as it was.
                default: break;
            }
        }

        /// <summary>
        /// A value of -1 hides the bar. Any other value makes it visible and must lie within the
        /// bar's Minimum..Maximum, or the Value setter throws ArgumentOutOfRangeException, which
        /// Invoke passes back to the caller.
        /// </summary>
        public void setProgress(int value) {
            this.Invoke((MethodInvoker)(delegate ()
            {
                if (value == -1) {
                    progressBar1.Visible = false;
                } else {
                    progressBar1.Visible = true;
                    progressBar1.Value = value;
                }
            }));
        }

        /// <summary>
        /// Sets Visible directly, without Invoke, so it must be called on the UI thread.
        /// </summary>
        public void showMyWelvebexLoading(bool state) {
            if (state) {
                picMyWelvebexLoading.Visible = true;
            } else {
                picMyWelvebexLoading.Visible = false;
            }
        }

        /// <summary>
        /// Returns true when the modem answers a ping. It tries, in order: the current gateway
        /// unchanged, then DHCP, then a fixed 192.168.1.x address, then an address built from one
        /// the user types. nic is passed unchanged to every network call. Each path that ends in
        /// false after a change restores the setup saved before the DHCP switch.
        /// </summary>
        public bool checkModem(string nic = null) {
            string _default_gateway = null, manualIp = null;
            bool res = false, dhcp_stack = false;
            // Cleared first so that a restore never reuses values saved by an earlier call. When
            // DHCP was already on, they stay null and the restore paths ignore them.
            STACK_CURRENT_IP = null;
            STACK_CURRENT_SUBNETMASK = null;
            STACK_CURRENT_DEFAULTGATEWAY = null;
            f.log("trying with nic: " + nic);
            // A configured modemIpAddress overrides the adapter's gateway. A missing value or the
            // literal "[default]" falls back to the gateway read from nic.
            _default_gateway = option.get("modemIpAddress");
            if (_default_gateway == null || _default_gateway == "[default]") {
                _default_gateway = network.getDefaultGateway(nic);
            }
            // Four attempts (w = 0..3), each after a one-second pause. Success returns before any
            // setting is touched, so nothing needs restoring.
            for (int w = 0; w <= 3; w++) {
                notification("pinging " + _default_gateway);
                System.Threading.Thread.Sleep(1000);
                if (network.ping(_default_gateway))
                    return true;
            }

            // Records how to undo the DHCP switch below. If DHCP is already on, the dhcp_stack
            // flag is enough. Otherwise the adapter's address, mask and gateway are copied into
            // the STACK_CURRENT_* fields.
            if (network.isDhcpEnabled(nic)) {
                dhcp_stack = true;
                f.log("dhcp is enabled earlieir");
            } else {
                notification("ذخیره موقت تنظیمات آی پی");
                dhcp_stack = false;
                f.log("saving ip configuration to stack...");
                STACK_CURRENT_IP = network.getCurrentIp(nic);
                STACK_CURRENT_SUBNETMASK = network.getCurrentSubnetMask(nic);
                STACK_CURRENT_DEFAULTGATEWAY = network.getDefaultGateway(nic);
                f.log("ip configuration saved to stack");
            }

            f.log("enabling dhcp.");
            notification("فعال سازی دی‌اچ‌سی‌پی");
            // Passing "automatically" for address, mask and gateway puts the adapter on DHCP.
            network.setOptions(nic, "automatically", "automatically", "automatically");

            // Sixteen attempts about a second apart. The gateway is read again on each pass
            // because a DHCP lease can arrive several seconds late, and until then the ping target
            // may be empty or stale.
            for (int i = 0; i <= 15; i++) {
                _default_gateway = network.getDefaultGateway(nic);
                notification("pinging " + _default_gateway);
                if (network.ping(_default_gateway)) {
                    res = true;
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }

            if (res) {
                f.log("DHCP enabled, and modem is reachable now.");

                // ok is a shared field written inside the delegate. Invoke waits for the dialog to
                // close, so the answer is in place when it is tested on the next line.
                if (askBeforeChange) {
                    ok = false;
                    this.Invoke((MethodInvoker)(delegate ()
                    {
                        ok = MyDialog.ShowBox("", "دی‌اچ‌سی‌پی فعال شد و ارتباط شما با مودم برقرار است. آیا مایلید این تغییرات ذخیره شوند؟", "بلی", "خیر");
                    }));
                    // On refusal the previous setup is restored: DHCP again if it was on before,
                    // otherwise the saved static values. Controls are re-enabled and false is
                    // returned.
                    if (!ok) {
                        f.log("returning from stack");
                        if (dhcp_stack)
                            network.setOptions(nic, "automatically", "automatically", "automatically");
                        else
                            network.setOptions(nic, STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY);
                        f.log("returned from stack");
                        notification("تنظیمات آدرس آی پی به حالت اولیه بازگشتند");
                        enableAll(true);
                        return false;
                    }
                    return true;
                } else {
                    return true;
                }
            } else {
                f.log("dhcp didn't work, setting static ip address.");
                notification("در حال آدرس دهی دستی");
                network.setOptions(nic, "192.168.1.250", "255.255.255.0", "192.168.1.1");

                // Four attempts, each after a two-second pause, so the new static address has time
                // to take effect.
                for (int i = 0; i <= 3; i++) {
                    System.Threading.Thread.Sleep(2000);
                    notification("pinging 192.168.1.1");
                    if (network.ping("192.168.1.1")) {
                        res = true;
                        break;
                    }
                }

                if (res) {
                    if (askBeforeChange) {
                        // Logs the values a refusal would restore; they are null when DHCP was on
                        // before.
                        f.log("ip" + STACK_CURRENT_IP);
                        f.log("sub " + STACK_CURRENT_SUBNETMASK);
                        f.log("dg" + STACK_CURRENT_DEFAULTGATEWAY);

                        ok = false;
                        this.Invoke((MethodInvoker)(delegate ()
                        {
                            ok = MyDialog.ShowBox("", "تنظیمات آی پی به صورت دستی وارد شد، و ارتباط شما با مودم برقرار است. آیا مایلید این تغییرات ذخیره شوند؟", "بلی", "خیر");
                        }));
                        if (!ok) {
                            if (dhcp_stack)
                                network.setOptions(nic, "automatically", "automatically", "automatically");
                            else
                                network.setOptions(nic, STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY);
                            f.log("ip configuration returned from stack");
                            notification("تنظیمات آدرس آی پی به حالت اولیه بازگشتند");
                            return false;
                        }
                        return true;
                    } else {
                        return true;
                    }
                } else {
                    // Last resort: the user is asked for the modem's address. myInputBox returns
                    // null when nothing was entered, and that case is handled separately below.
                    manualIp = "";
                    this.Invoke((MethodInvoker)(delegate ()
                    {
                        user_input_ip = myInputBox.ShowBox("آدرس آی پی", "مشترک گرامی، آدرس آی پی مودم شما آدرسی به جز 192.168.1.1 می باشد. لطفا در صورت اطلاع از آدرس آی پی مودم، آن را در کادر زیر وارد نمایید.", "تایید");
                    }));
                    notification("آدرس آی پی دریافت شده از کاربر:");
                    notification(user_input_ip);
                    f.log("user entered ip: " + user_input_ip);
                    if (user_input_ip != null) {
                        if (network.isIp(user_input_ip)) {
                            f.log("user entered a valid ip");

                            String[] portions = user_input_ip.Split('.');
                            manualIp = portions[0] + "." + portions[1] + "." + portions[2] + "." + 55;

                            network.setOptions(nic, manualIp, "255.255.255.0", user_input_ip);

                            // Four pings of the user's address, about a second apart.
                            for (int i = 0; i <= 3; i++) {
                                notification("pinging " + user_input_ip);
                                if (network.ping(user_input_ip)) {
                                    res = true;
                                    break;
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                            // Without askBeforeChange the manual setup is kept without a question
                            // and true is returned.
                            if (res) {
                                if (askBeforeChange) {
                                    ok = false;
                                    this.Invoke((MethodInvoker)(delegate ()
                                    {
                                        ok = MyDialog.ShowBox("", "تنظیمات آی پی به صورت دستی وارد شد، و ارتباط شما با مودم برقرار است. آیا مایلید این تغییرات ذخیره شوند؟", "بلی", "خیر");
                                    }));
                                    f.log("res" + ok.ToString());
                                    if (!ok) {
                                        if (dhcp_stack)
                                            network.setOptions(nic, "automatically", "automatically", "automatically");
                                        else
                                            network.setOptions(nic, STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY);
                                        f.log("ip configuration returned from stack");
                                        notification("تنظیمات آدرس آی پی به حالت اولیه بازگشتند");
                                        return false;
                                    }
                                }
                                return true;
                            } else {
                                // The user's address did not answer either, so the previous setup
                                // is restored, a final failure notice is shown and false is
                                // returned.
                                if (dhcp_stack)
                                    network.setOptions(nic, "automatically", "automatically", "automatically");
                                else
                                    network.setOptions(nic, STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY);
                                f.log("returned from stack");
                                notification("تنظیمات آدرس آی پی به حالت اولیه بازگشتند");
                                notification("ارتباط شما با مودم به صورت صحیح برقرار نمی شود. لطفا با پشتیبانی تماس حاصل فرمایید.");
                                return false;
                            }
                        } else {
                            // An entry rejected by isIp also restores the previous setup and
                            // returns false.
                            notification("آدرس وارد شده نامعتبر است");
                            notification("در حال بازیابی تنظیمات آی پی");
                            if (dhcp_stack)
                                network.setOptions(nic, "automatically", "automatically", "automatically");
                            else
                                network.setOptions(nic, STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY);
                            f.log("ip configuration returned from stack");
                            notification("تنظیمات آدرس آی پی به حالت اولیه بازگشتند");
                            return false;
                        }
                    } else {
                        // No entry at all takes the same restore path and returns false.
                        notification("هیچ آدرسی دریافت نشد");
                        notification("در حال بازیابی تنظیمات آی پی");
                        if (dhcp_stack)
                            network.setOptions(nic, "automatically", "automatically", "automatically");
                        else
                            network.setOptions(nic, STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY);
                        f.log("ip configuration returned from stack");
                        notification("تنظیمات آدرس آی پی به حالت اولیه بازگشتند");
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// checks if we can reach welvebex's main dns
        /// in case of failure, it checks the phone line and tries to activate NAT on the modem
        /// </summary>
        /// <param name="nic"></param>
        /// <returns></returns>
        public bool checkWelvebexDns(string nic = null) {
            bool bRes = false;
            // Four pings of the welvebexDns1 address, one second apart. A success skips straight to
            // the final return true.
            for (int i = 0; i <= 3; i++) {
                if (network.ping(url.get("welvebexDns1"))) {
                    bRes = true;
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (!bRes) {
                f.log("checking if modem is up or not");
                notification("در حال بررسی اتصال سیم تلفن");
                // isModemUp answers "up", "down" or something else. Only "up" leads to a change,
                // enabling NAT on the modem, and no path here reverses it.
                string res = modem.isModemUp(nic);
                if (res == "up") {
                    f.log("enabling NAT");
                    notification("فعال سازی نت");
                    modem.enableNat(nic);
                    f.log("NAT Enabled");
                    notification("نت فعال شد");
                    // The same four-attempt probe runs after NAT is enabled. A success falls
                    // through to the final return true.
                    for (int i = 0; i <= 3; i++) {
                        if (network.ping(url.get("welvebexDns1"))) {
                            bRes = true;
                            notification("اتصال با دی‌ان‌اس های شاتل برقرار است");
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                    if (!bRes) {
                        f.log("we did every thing we could, contact CS");
                        notification("مشترک گرامی، در حال حاضر ارتباط مودم شما تا شاتل برقرار نیست. این مورد می تواند به دلیل عدم اتصال صحیح تا خط تلفن و یا عدم تنظیمات صحیح مودم باشد");
                        notification("این مورد را می توانید از روی چراغ های مودم تشخیص دهید. در صورت خاموش بودن چراغ دی اس ال بر روی مودم، می بایست بوق خط، اتصال صحیح کابل تلفن و... را بررسی فرمایید و در صورت عدم روشن بودن چراغ پی پی پی او ای یا کره زمین بر روی مودم، بهتر است به قسمت تنظیمات مودم در سمت راست نرم افزار مراجعه نموده و تنظیمات مودم خود را مجددا انجام دهید. (پیش از انجام تنظیمات مودم خود را یک بار خاموش و روشن نمایید.");
                        return false;
                    }
                } else if (res == "down") {
                    // A line reported as down stops the check with false and makes no change.
                    notification("طبق بررسی های ما، ارتباط مودم با خط تلفن برقرار نیست. لطفا آن را چک کنید");
                    f.log("check your phone line cable");
                    return false;
                } else { //failed
                    // Any other answer means the line state could not be read. True is returned,
                    // so an unknown state does not count as a failure.
                    f.log("unable to check line status");
                    notification("وضعیت اتصال سیم تلفن نامشخص است");
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the globalDns2 address answers a ping, either at once or after the
        /// adapter's DNS is set to welvebexDns1 as primary and globalDns2 as secondary. The previous
        /// DNS setup goes into dnsObtainedAutomatically and the STACK_CURRENT_*_DNS fields, which
        /// the refusal and failure paths read back.
        /// </summary>
        public bool checkGlobalDns(string nic = null) {
            bool bRes = false;
            int i;
            for (i = 0; i <= 3; i++) {
                if (network.ping(url.get("globalDns2"))) {
                    bRes = true;
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (!bRes) {
                f.log("global dns is not reachable, setting dns manualy");
                notification("دی‌ان‌اس های جهانی در دسترس نیستند، در حال تنظیم آدرس دی‌ان‌اس به صورت دستی");
                notification("ذخیره موقت تنظیمات دی‌ان‌اس");
                // Saves what a refusal must restore. When DNS is automatic, the flag alone is
                // enough; otherwise both static entries are copied. The secondary is checked for
                // null before it is restored.
                if (dns.isDnsAutomatically(nic)) {
                    dnsObtainedAutomatically = true;
                    f.log("dns obtained automatically");
                } else {
                    dnsObtainedAutomatically = false;
                    STACK_CURRENT_PRIMARY_DNS = dns.getDns(nic, "primary");
                    STACK_CURRENT_SECONDARY_DNS = dns.getDns(nic, "secondary");
                    f.log("user dns is static: " + STACK_CURRENT_PRIMARY_DNS + ", " + STACK_CURRENT_SECONDARY_DNS);
                }

                dns.setDns(nic, url.get("welvebexDns1"), "primary");
                dns.setDns(nic, url.get("globalDns2"), "secondary");
                // Repeats the globalDns2 probe, four attempts about a second apart, with the new
                // DNS entries in place.
                for (i = 0; i <= 3; i++) {
                    if (network.ping(url.get("globalDns2"))) {
                        bRes = true;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                if (bRes) {
                    if (askBeforeChange) {
                        ok = false;
                        this.Invoke((MethodInvoker)(delegate ()
                        {
                            ok = MyDialog.ShowBox("", "با فعال سازی دی ان اس بر روی کارت شبکه، ارتباط شما برقرار شد. آیا مایلید تغییرات ذخیره شوند؟", "بلی", "خیر");
                        }));
                        if (ok) {
                            return true;
                        } else {
                            // Automatic DNS is restored by passing "automatically" for both
                            // arguments. A static setup is restored entry by entry, skipping a
                            // null secondary.
                            if (dnsObtainedAutomatically)
                                dns.setDns(nic, "automatically", "automatically");
                            else {
                                dns.setDns(nic, STACK_CURRENT_PRIMARY_DNS, "primary");
                                if (STACK_CURRENT_SECONDARY_DNS != null) {
                                    dns.setDns(nic, STACK_CURRENT_SECONDARY_DNS, "secondary");
                                }
                            }
                            notification("تنظیمات دی‌ان‌اس به حالت اولیه بازگشت");
                            return false;
                        }
                    } else {
                        return true;
                    }
                } else {
                    // If the probe still fails, the saved DNS setup is restored and false is
                    // returned.
                    if (dnsObtainedAutomatically)
                        dns.setDns(nic, "automatically", "automatically");
                    else {
                        dns.setDns(nic, STACK_CURRENT_PRIMARY_DNS, "primary");
                        if (STACK_CURRENT_SECONDARY_DNS != null) {
                            dns.setDns(nic, STACK_CURRENT_SECONDARY_DNS, "secondary");
                        }
                    }
                    notification("ارتباط شما به صورت صحیح با دی ان اس های جهانی برقرار نمی شود. لطفا با پشتیبانی تماس بگیرید.");
                    f.log("we did every thing we could, Contact CS");
                    return false;
                }
            } else {
                return true;
            }
        }

        /// <summary>
        /// Returns true once the "google" entry answers a ping. It tries, in order: no change,
        /// turning off the browser proxy if it is on, automatic DNS, then static DNS with
        /// welvebexDns1 and globalDns2, probed against the "shatelland" entry. Each change is
        /// confirmed or undone the same way as in the other check methods.
        /// </summary>
        public bool checkUrlAvalability(string nic = null) {
            // This method works with these fresh local instances rather than whatever f, network,
            // dns and url the other methods use. The DNS save fields, dnsObtainedAutomatically and
            // ok are still the shared form members.
            Functions f = new Functions();
            Network network = new Network();
            Modem modem = new Modem();
            Dns dns = new Dns();
            Url url = new Url();
            Browser browser = new Browser();
            bool bRes = false;
            for (int i = 0; i <= 3; i++) {
                notification("pinging " + url.get("google"));
                if (network.ping(url.get("google"))) {
                    f.log("url is availabe");
                    return true;
                }
                System.Threading.Thread.Sleep(1000);
            }
            // When the proxy is off, or turning it off does not help, control falls through to the
            // DNS steps. In the second case the proxy stays disabled.
            if (browser.isProxyEnabled()) {
                f.log("disabling proxy");
                browser.setProxy(false);
                f.log("proxy disabled");
                notification("پراکسی غیرفعال شد");
                for (int i = 0; i <= 3; i++) {
                    notification("pinging " + url.get("google"));
                    if (network.ping(url.get("google"))) {
                        bRes = true;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                if (bRes) {
                    if (askBeforeChange) {
                        ok = false;
                        this.Invoke((MethodInvoker)(delegate ()
                        {
                            ok = MyDialog.ShowBox("", "با غیر فعال شدن پراکسی، ارتباط شما برقرار شد. آیا مایلید این تغییرات ذخیره شوند؟", "بلی", "خیر");
                        }));
                        // Refusal turns the proxy back on, re-enables controls and returns false.
                        if (!ok) {
                            browser.setProxy(true);
                            f.log("proxy checked again");
                            notification("پراکسی مجددا فعال شد");
                            enableAll(true);
                            return false;
                        }
                        return true;
                    } else {
                        return true;
                    }
                }
            }
            f.log("set dns, for url availability");
            notification("ذخیره موقت تنظیمات دی‌ان‌اس");
            // The DNS state is saved once, before both DNS changes below, and every DNS restore in
            // this method reads it.
            if (dns.isDnsAutomatically(nic)) {
                dnsObtainedAutomatically = true;
                f.log("dns obtained automatically");
            } else {
                dnsObtainedAutomatically = false;
                STACK_CURRENT_PRIMARY_DNS = dns.getDns(nic, "primary");
                STACK_CURRENT_SECONDARY_DNS = dns.getDns(nic, "secondary");
                f.log("user dns is static: " + STACK_CURRENT_PRIMARY_DNS + ", " + STACK_CURRENT_SECONDARY_DNS);
            }
            // If DNS was already automatic, this changes nothing, and the probe below mostly
            // repeats the first one.
            dns.setDns(nic, "automatically", "automatically");
            f.log("dns has been set automatically");
            notification("دی‌ان‌اس به حالت اتوماتیک تغییر یافت");
            for (int i = 0; i <= 3; i++) {
                notification("pinging " + url.get("google"));
                if (network.ping(url.get("google"))) {
                    bRes = true;
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (bRes) {
                f.log("dns has been set, url is available");
                notification("آدرس های دی‌ان‌اس تنظیم شدند، صفحه وب در دسترس است");
                if (askBeforeChange) {
                    ok = false;
                    this.Invoke((MethodInvoker)(delegate ()
                    {
                        ok = MyDialog.ShowBox("", "تنظیمات دی‌ان‌اس به صورت اتوماتیک تنظیم شد. ارتباط شما برقرار است. آیا مایلید این تغییرات ذخیره شوند؟", "بلی", "خیر");
                    }));
                    if (!ok) {
                        // Restores the saved DNS state: automatic again if it was automatic
                        // before, otherwise the static entries, skipping a null secondary.
                        if (dnsObtainedAutomatically) {
                            dns.setDns(nic, "automatically", "automatically");
                            f.log("DNS returned to automatically");
                        } else {
                            dns.setDns(nic, STACK_CURRENT_PRIMARY_DNS, "primary");
                            if (STACK_CURRENT_SECONDARY_DNS != null) {
                                dns.setDns(nic, STACK_CURRENT_SECONDARY_DNS, "secondary");
                            }
                            f.log("DNS returned to static");
                        }
                        notification("تنظیمات دی‌ان‌اس به حالت اولیه بازگشت");
                        return false;
                    }
                    return true;
                } else {
                    return true;
                }
            }
            // bRes is still false here, because every success above returns. The static attempt
            // pings "shatelland" instead of "google".
            f.log("try with static dns configuration");
            dns.setDns(nic, url.get("welvebexDns1"), "primary");
            dns.setDns(nic, url.get("globalDns2"), "secondary");
            for (int i = 0; i <= 3; i++) {
                notification("pinging " + url.get("shatelland"));
                if (network.ping(url.get("shatelland"))) {
                    bRes = true;
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            if (bRes) {
                if (askBeforeChange) {
                    ok = false;
                    this.Invoke((MethodInvoker)(delegate ()
                    {
                        ok = MyDialog.ShowBox("", "تنظیمات دی ان اس به صورت دستی وارد شد و ارتباط شما برقرار شد. آیا مایلید این تغییرات ذخیره شوند؟", "بلی", "خیر");
                    }));
                    if (!ok) {
                        f.log("return from stack");
                        if (dnsObtainedAutomatically)
                            dns.setDns(nic, "automatically", "automatically");
                        else {
                            dns.setDns(nic, STACK_CURRENT_PRIMARY_DNS, "primary");
                            if (STACK_CURRENT_SECONDARY_DNS != null) {
                                dns.setDns(nic, STACK_CURRENT_SECONDARY_DNS, "secondary");
                            }
                        }
                        notification("تنظیمات دی‌ان‌اس به حالت اولیه بازگشت");
                        return false;
                    }
                    return true;
                } else {
                    return true;
                }
            } else {
                // Failure restores only the DNS state saved above, then reports that the page
                // cannot be reached and returns false.
                f.log("return from stack");
                if (dnsObtainedAutomatically)
                    dns.setDns(nic, "automatically", "automatically");
                else {
                    dns.setDns(nic, STACK_CURRENT_PRIMARY_DNS, "primary");
                    if (STACK_CURRENT_SECONDARY_DNS != null) {
                        dns.setDns(nic, STACK_CURRENT_SECONDARY_DNS, "secondary");
                    }
                }
                notification("ارتباط شما با صفحه وب به صورت صحیح برقرار نمی شود. لطفا با واحد پشتیبانی تماس حاصل فرمایید");
                f.log("sorry... we checked dns and proxy, both are ok, but still can't open web url.");
                return false;
            }
        }
    }
}
