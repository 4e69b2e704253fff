// SCAFFOLD: to be written for real.
using System;
namespace brateLix.comm
{
    class Modem
    {
        private GlobalData globalData;
        public Modem() : this(new GlobalData()) { }
        public Modem(GlobalData globalData) { this.globalData = globalData; }
        public bool reboot(string ip, string user, string password) { throw new NotImplementedException(); }
        public bool resetFactory(string ip, string user, string password) { throw new NotImplementedException(); }
        public string isModemUp(string nic) { throw new NotImplementedException(); }
        public void enableNat(string nic) { throw new NotImplementedException(); }
    }
}
