/*
 * Reads the program's settings from the appSettings section of its configuration file. The
 * shipped value "[default]" tells the caller to work the value out by itself.
 */
using System.Configuration;

namespace brateLix.utlities
{
    class Option
    {
        /// <summary>
        /// The setting's value, or null when the key is not there.
        /// </summary>
        public string get(string key)
        {
            // Read from the file each time: the settings dialog saves it while the program runs,
            // and under Mono ConfigurationManager.RefreshSection does not renew AppSettings.
            KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }
    }
}
