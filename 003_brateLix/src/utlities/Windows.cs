/*
 * Windows' own tools behind the utility buttons: runs a program and returns its output, opens
 * control panel applets, resets the winsock catalog, switches the firewall (netsh advfirewall)
 * and the DNS Client service (net.exe), and writes the automatic update policy in the registry.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace brateLix.utlities
{
    class Windows
    {
        /// <summary>
        /// Runs program with arguments, waits for it to end and returns what it printed.
        /// </summary>
        public string cmd(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            using (Process proc = Process.Start(info))
            {
                // Read before waiting, so a long output cannot fill the pipe and stall the program.
                string output = proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Opens a control panel applet such as inetcpl.cpl or ncpa.cpl.
        /// </summary>
        public void runCommand(string name)
        {
            cmd("control.exe", name);
        }

        public void resetCatalog()
        {
            cmd("netsh.exe", "winsock reset catalog");
        }

        /// <summary>
        /// True when the firewall of any profile (domain, private, public) is on.
        /// </summary>
        public bool isFirewallEnabled()
        {
            return Regex.IsMatch(cmd("netsh.exe", "advfirewall show allprofiles state"), @"^State\s+ON\s*$", RegexOptions.Multiline);
        }

        public void setFirewall(bool enable)
        {
            cmd("netsh.exe", "advfirewall set allprofiles state " + (enable ? "on" : "off"));
        }

        /// <summary>
        /// Starts or stops the DNS Client service (dnscache).
        /// </summary>
        public void enableDns(bool enable)
        {
            cmd("net.exe", (enable ? "start" : "stop") + " dnscache");
        }

        /// <summary>
        /// Writes the Windows Update policy: NoAutoUpdate 0 lets updates install by themselves, 1
        /// turns automatic update off.
        /// </summary>
        public void automaticUpdate(bool enable)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU"))
            {
                key.SetValue("NoAutoUpdate", enable ? 0 : 1, RegistryValueKind.DWord);
            }
        }
    }
}
