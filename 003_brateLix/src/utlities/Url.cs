/*
 * Addresses of the named servers (provider hosts, DNS servers, update, download and account
 * service), read from appSettings so that each can be pointed elsewhere without a new build.
 */
using System.Configuration;

namespace brateLix.utlities
{
    class Url
    {
        /// <summary>
        /// The address stored under name, or null when there is none.
        /// </summary>
        public string get(string name)
        {
            // Read from the file each time, so that a change to it counts while the program runs
            // (under Mono ConfigurationManager.RefreshSection does not renew AppSettings).
            KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[name];
            return setting == null ? null : setting.Value;
        }
    }
}
