/*
 * The computer's network cards, read and set through netsh (interface show interface, interface
 * ip show config / set address, wlan show interfaces), and ping through .NET.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace brateLix.utlities
{
    class Network
    {
        private Windows windows = new Windows();

        /// <summary>
        /// True when host answers one ping within a second; false on any error or an empty host.
        /// </summary>
        public bool ping(string host)
        {
            if (string.IsNullOrEmpty(host))
                return false;
            try
            {
                using (Ping p = new Ping())
                {
                    return p.Send(host, 1000).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Names of the connected cards: all of them for "all", else those of getNicType type.
        /// </summary>
        public string[] getUpConnections(string type)
        {
            List<string> names = new List<string>();
            foreach (string[] row in interfaces())
            {
                if (row[1] == "Connected" && (type == "all" || getNicType(row[3]) == type))
                    names.Add(row[3]);
            }
            return names.ToArray();
        }

        /// <summary>
        /// True when the card has a link (a cable in, or a Wi-Fi network joined).
        /// </summary>
        public bool isPlugged(string nic)
        {
            foreach (string[] row in interfaces())
            {
                if (row[3] == nic)
                    return row[1] == "Connected";
            }
            return false;
        }

        /// <summary>
        /// "wireless" for a card that netsh wlan knows, "ethernet" for any other.
        /// </summary>
        public string getNicType(string nic)
        {
            string wlan = windows.cmd("netsh.exe", "wlan show interfaces");
            return Regex.IsMatch(wlan, @"^\s*Name\s*:\s*" + Regex.Escape(nic) + @"\s*$", RegexOptions.Multiline) ? "wireless" : "ethernet";
        }

        public string getDefaultGateway(string nic)
        {
            return field(nic, "Default Gateway");
        }

        /// <summary>
        /// The modem's address as seen from the card: its gateway, or null when it has none.
        /// </summary>
        public string getModemIp(string nic)
        {
            return getDefaultGateway(nic);
        }

        /// <summary>
        /// The gateway of the first connected card that has one, or null.
        /// </summary>
        public string getModemIp()
        {
            foreach (string nic in getUpConnections("all"))
            {
                string ip = getModemIp(nic);
                if (ip != null)
                    return ip;
            }
            return null;
        }

        public bool isDhcpEnabled(string nic)
        {
            return field(nic, "DHCP enabled") == "Yes";
        }

        public string getCurrentIp(string nic)
        {
            return field(nic, "IP Address");
        }

        public string getCurrentSubnetMask(string nic)
        {
            // netsh gives the mask after the prefix: "127.0.0.0/8 (mask 255.0.0.0)".
            Match m = Regex.Match(showConfig(nic), @"Subnet Prefix:.*\(mask ([0-9.]+)\)");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// Gives the card a static address, mask and gateway; all three "automatically" puts it on
        /// DHCP. A null gateway leaves the card without one.
        /// </summary>
        public void setOptions(string nic, string ip, string mask, string gateway)
        {
            string name = "name=\"" + nic + "\"";
            if (ip == "automatically" && mask == "automatically" && gateway == "automatically")
                windows.cmd("netsh.exe", "interface ip set address " + name + " source=dhcp");
            else
                windows.cmd("netsh.exe", "interface ip set address " + name + " static " + ip + " " + mask + (gateway == null ? "" : " " + gateway));
        }

        /// <summary>
        /// True for a dotted IPv4 address such as 192.168.1.1 (four numbers 0-255).
        /// </summary>
        public bool isIp(string text)
        {
            return text != null && Regex.IsMatch(text, @"^((25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])$");
        }

        public double downloadSpeed(string url) { throw new NotImplementedException(); }

        /// <summary>
        /// netsh's address and DNS listing of the card (interface ip show config).
        /// </summary>
        internal string showConfig(string nic)
        {
            return windows.cmd("netsh.exe", "interface ip show config name=\"" + nic + "\"");
        }

        /// <summary>
        /// The value after "name:" in the card's listing, or null when the line is not there or empty.
        /// </summary>
        private string field(string nic, string name)
        {
            Match m = Regex.Match(showConfig(nic), "^\\s*" + name + ":[ \\t]*(\\S+)", RegexOptions.Multiline);
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// Rows of netsh's card table: admin state, state, type, name.
        /// </summary>
        private List<string[]> interfaces()
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in windows.cmd("netsh.exe", "interface show interface").Split('\n'))
            {
                Match m = Regex.Match(line, @"^(Enabled|Disabled)\s+(\S+)\s+(\S+)\s+(.*?)\s*$");
                if (m.Success)
                    rows.Add(new string[] { m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value });
            }
            return rows;
        }
    }
}
