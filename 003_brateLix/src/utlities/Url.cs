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
            return ConfigurationManager.AppSettings[name];
        }
    }
}
