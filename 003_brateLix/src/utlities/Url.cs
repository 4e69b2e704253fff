/*
 * Addresses of the named servers (provider hosts, DNS servers, update, download and account
 * service), read from appSettings so that each can be pointed elsewhere without a new build.
 */
namespace brateLix.utlities
{
    class Url
    {
        private Option option = new Option();

        /// <summary>
        /// The address stored under name, or null when there is none.
        /// </summary>
        public string get(string name)
        {
            return option.get(name);
        }
    }
}
