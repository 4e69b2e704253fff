/*
 * A network card's DNS servers, read from and set through netsh (interface ip show config / set
 * dns / add dns): from DHCP, or a static primary and secondary server.
 */
using System.Collections.Generic;

namespace brateLix.utlities
{
    class Dns
    {
        private Network network = new Network();
        private Windows windows = new Windows();

        /// <summary>
        /// True when the card takes its DNS servers from DHCP.
        /// </summary>
        public bool isDnsAutomatically(string nic)
        {
            return network.showConfig(nic).Contains("DNS servers configured through DHCP:");
        }

        /// <summary>
        /// The card's "primary" or "secondary" DNS server, or null when it has none.
        /// </summary>
        public string getDns(string nic, string which)
        {
            // netsh lists the servers one a line: the first after the heading, the others on the
            // lines below it, which have no heading of their own.
            List<string> servers = new List<string>();
            bool inList = false;
            foreach (string line in network.showConfig(nic).Split('\n'))
            {
                if (line.Contains("DNS servers configured through DHCP:") || line.Contains("Statically Configured DNS Servers:"))
                {
                    inList = true;
                    servers.Add(line.Substring(line.IndexOf(':') + 1).Trim());
                }
                else if (inList && !line.Contains(":"))
                    servers.Add(line.Trim());
                else
                    inList = false;
            }
            int index = which == "secondary" ? 1 : 0;
            return index < servers.Count && network.isIp(servers[index]) ? servers[index] : null;
        }

        /// <summary>
        /// Sets the "primary" server (which replaces the list) or adds the "secondary" one; address
        /// and which both "automatically" put the card back on DHCP's servers.
        /// </summary>
        public void setDns(string nic, string address, string which)
        {
            string name = "name=\"" + nic + "\"";
            if (address == "automatically" && which == "automatically")
                windows.cmd("netsh.exe", "interface ip set dns " + name + " source=dhcp");
            else if (which == "secondary")
                windows.cmd("netsh.exe", "interface ip add dns " + name + " " + address + " index=2");
            else
                windows.cmd("netsh.exe", "interface ip set dns " + name + " static " + address + " primary");
        }
    }
}
