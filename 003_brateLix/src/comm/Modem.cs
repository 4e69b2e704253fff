/*
 * The modem jobs that the window runs in one call: reboot, factory reset, the line check and
 * enabling NAT. Each opens a telnet session with the command set of the model chosen in the
 * window (FactoryModem and the GlobalData brand, on GlobalData's port), logs in, runs the IModem
 * steps and disconnects. No chosen model, no address or a failed step gives false.
 */
using System;
using brateLix.config;
using brateLix.utlities;

namespace brateLix.comm
{
    class Modem
    {
        private GlobalData globalData;
        private Option option = new Option();
        private Network network = new Network();
        private Functions f = new Functions();

        public Modem() : this(new GlobalData()) { }
        public Modem(GlobalData globalData) { this.globalData = globalData; }

        public bool reboot(string ip, string user, string password)
        {
            return run(ip, user, password, m => m.reboot());
        }

        public bool resetFactory(string ip, string user, string password)
        {
            return run(ip, user, password, m => m.resetFactory());
        }

        /// <summary>
        /// "up" when the modem reports a downstream margin, "down" when it reports the line down
        /// (-1), "unknown" otherwise (no model chosen, no answer, no margin).
        /// </summary>
        public string isModemUp(string nic)
        {
            float margin = 0;
            if (!runOnCard(nic, m => { margin = m.downStream(); return true; })) return "unknown";
            if (margin > 0) return "up";
            if (margin == -1) return "down";
            return "unknown";
        }

        /// <summary>
        /// Turns NAT on for the modem's WAN connection and saves it.
        /// </summary>
        public void enableNat(string nic)
        {
            runOnCard(nic, m => m.enableNat() && m.wanSave());
        }

        /// <summary>
        /// The card's modem with the settings the form's threads use: each option unless it is
        /// missing or "[default]", else the card's gateway and GlobalData's login and password.
        /// </summary>
        private bool runOnCard(string nic, Func<IModem, bool> job)
        {
            try
            {
                string ip = option.get("modemIpAddress");
                if (ip == null || ip == "[default]") ip = network.getModemIp(nic);
                string user = option.get("modemLogin");
                if (user == null || user == "[default]") user = globalData.getModemLogin();
                string password = option.get("modemPassword");
                if (password == null || password == "[default]") password = globalData.getModemPassword();
                return run(ip, user, password, job);
            }
            catch (Exception e)
            {
                f.log(e.Message);
                return false;
            }
        }

        private bool run(string ip, string user, string password, Func<IModem, bool> job)
        {
            IModem m = FactoryModem.createModem(globalData.getBrand());
            if (m == null || ip == null)
            {
                f.log("modem: no model chosen or no address");
                return false;
            }
            try
            {
                if (!m.connect(ip, globalData.getPort())) return false;
                try { return m.login(user, password) && job(m); }
                finally { m.disconnect(); }
            }
            catch (Exception e)
            {
                f.log(e.Message);
                return false;
            }
        }
    }
}
