/*
 * The Wi-Fi network the computer is joined to, and joining one with a new key, through
 * netsh wlan (show interfaces, add profile, connect).
 */
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;

namespace brateLix.utlities
{
    class Wireless
    {
        private Windows windows = new Windows();

        /// <summary>
        /// Name of the joined Wi-Fi network, or null when no wireless card is connected.
        /// </summary>
        public string getCurrentWiFi()
        {
            Match m = Regex.Match(windows.cmd("netsh.exe", "wlan show interfaces"), @"^\s*SSID\s*:\s*(.*?)\s*$", RegexOptions.Multiline);
            return m.Success && m.Groups[1].Value.Length > 0 ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// Saves a WPA2-Personal profile for the network with key, connects, and waits up to
        /// timeout milliseconds until the network is joined. False when it is not joined in time.
        /// </summary>
        public bool connectToWiFi(string name, string key, int timeout)
        {
            string file = Path.GetTempFileName();
            try
            {
                string n = SecurityElement.Escape(name);
                File.WriteAllText(file, "<?xml version=\"1.0\"?>\r\n"
                    + "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">"
                    + "<name>" + n + "</name><SSIDConfig><SSID><name>" + n + "</name></SSID></SSIDConfig>"
                    + "<connectionType>ESS</connectionType><connectionMode>auto</connectionMode>"
                    + "<MSM><security><authEncryption><authentication>WPA2PSK</authentication><encryption>AES</encryption><useOneX>false</useOneX></authEncryption>"
                    + "<sharedKey><keyType>passPhrase</keyType><protected>false</protected><keyMaterial>" + SecurityElement.Escape(key) + "</keyMaterial></sharedKey>"
                    + "</security></MSM></WLANProfile>\r\n");
                windows.cmd("netsh.exe", "wlan add profile filename=\"" + file + "\"");
                windows.cmd("netsh.exe", "wlan connect name=\"" + name + "\"");
                Stopwatch clock = Stopwatch.StartNew();
                while (getCurrentWiFi() != name)
                {
                    if (clock.ElapsedMilliseconds >= timeout)
                        return false;
                    System.Threading.Thread.Sleep(500);
                }
                return true;
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
