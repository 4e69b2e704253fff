// SCAFFOLD: to be written for real.
using System;
namespace brateLix.utlities
{
    class Network
    {
        public bool ping(string host) { throw new NotImplementedException(); }
        public string[] getUpConnections(string type) { throw new NotImplementedException(); }
        public bool isPlugged(string nic) { throw new NotImplementedException(); }
        public string getNicType(string nic) { throw new NotImplementedException(); }
        public string getDefaultGateway(string nic) { throw new NotImplementedException(); }
        public string getModemIp(string nic) { throw new NotImplementedException(); }
        public string getModemIp() { throw new NotImplementedException(); }
        public bool isDhcpEnabled(string nic) { throw new NotImplementedException(); }
        public string getCurrentIp(string nic) { throw new NotImplementedException(); }
        public string getCurrentSubnetMask(string nic) { throw new NotImplementedException(); }
        public void setOptions(string nic, string ip, string mask, string gateway) { throw new NotImplementedException(); }
        public bool isIp(string text) { throw new NotImplementedException(); }
        public double downloadSpeed(string url) { throw new NotImplementedException(); }
    }
}
