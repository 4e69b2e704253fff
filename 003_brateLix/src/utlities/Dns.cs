// SCAFFOLD: to be written for real.
using System;
namespace brateLix.utlities
{
    class Dns
    {
        public bool isDnsAutomatically(string nic) { throw new NotImplementedException(); }
        public string getDns(string nic, string which) { throw new NotImplementedException(); }
        public void setDns(string nic, string address, string which) { throw new NotImplementedException(); }
    }
}
