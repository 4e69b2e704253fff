// SCAFFOLD: to be written for real.
using System;
namespace brateLix.utlities
{
    class Wireless
    {
        public string getCurrentWiFi() { throw new NotImplementedException(); }
        public bool connectToWiFi(string name, string key, int timeout) { throw new NotImplementedException(); }
    }
}
