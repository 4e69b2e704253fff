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
            return ConfigurationManager.AppSettings[key];
        }
    }
}
