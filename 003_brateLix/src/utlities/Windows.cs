// SCAFFOLD: to be written for real.
using System;
namespace brateLix.utlities
{
    class Windows
    {
        public string cmd(string program, string arguments) { throw new NotImplementedException(); }
        public void runCommand(string name) { throw new NotImplementedException(); }
        public void resetCatalog() { throw new NotImplementedException(); }
        public bool isFirewallEnabled() { throw new NotImplementedException(); }
        public void setFirewall(bool enable) { throw new NotImplementedException(); }
        public void enableDns(bool enable) { throw new NotImplementedException(); }
        public void automaticUpdate(bool enable) { throw new NotImplementedException(); }
    }
}
