// SCAFFOLD: to be written for real.
using System;
namespace brateLix.config
{
    class TelnetConnection
    {
        public bool connectToServer(string ip, int port) { throw new NotImplementedException(); }
        public bool login(string user, string password) { throw new NotImplementedException(); }
        public string sendCommand(string text, int timeout) { throw new NotImplementedException(); }
        public void disconnect() { throw new NotImplementedException(); }
    }
}
