/*
 * Supports only the remote-management part of the interface: each cwmp method sends one "cwmpcmd
 * set" command and fails only on a null reply. Every WAN, wireless, reboot and reset method
 * returns false without sending anything, and both noise margins read 0. connect must run before
 * the cwmp methods and before disconnect.
 */
namespace brateLix.config
{
	class ModemTypeD:config.IModem
	{
		/// <summary>
		/// Created by connect; only disconnect and the cwmp methods use it.
		/// </summary>
		private TelnetConnection tel;
		
		public bool connect(string ipAddress,int port)
		{
			this.tel=new TelnetConnection();
			return tel.connectToServer(ipAddress,port);
		}
		
		public bool login(string userName, string password)
		{
			return tel.login(userName,password);
		}
		
		public bool wanInitialize()
		{
			// Returns false without touching the modem, like every WAN and wireless method in this
			// class.
			return false;
		}
		
		public bool wanInitialize(string index)
		{
			return false;
		}
		
		public bool encapsulation(string mode)
		{
			return false;
		}
		
		public bool enableDefaultRoute()
		{
			return false;
		}
		
			
		public bool enableNat()
		{
			return false;
		}
		
		public bool pppUserName(string username)
		{
			return false;
		}
		
		public bool pppPassword(string pppPassword)
		{
			return false;
		}
		
		public bool serviceName(string serviceName)
		{
			return false;
		}
		
		public bool vpiVci(long vpi,long vci)
		{
			
			return false;
		}
		
		public bool wanSave()
		{
	        return false;
		}

		
		public bool disconnect()
		{
			this.tel.disconnect();
			return true;
		}
		
		public bool wlanInitialize()
		{
			return false;
		}

		public bool ssid(string ssid)
		{
			return false;
		}
		
		public bool wifiKey(string preSharedKey)
		{
			return false;
		}
		
		public bool channel(int channel)
		{
			return false;
		}

		
		public bool securityMode(string mode)
		{
			return false;
		}
		
		public bool wlanSave()
		{
			return false;
		}
		
		public bool reboot()
		{
			return false;
		}
		
		public bool resetFactory()
		{
			return false;
		}

		public float downStream()
		{
			// Other classes also return 0 when a reply is missing, so 0 from this class is not a
			// measured margin.
			return 0;
		}
		
		public float upStream()
		{
			return 0;
		}
				
		
		public bool switchOn(string state)
		{
			// state is sent unquoted, while the text values below are quoted so they can hold
			// spaces.
			if(tel.sendCommand("cwmpcmd set active "+state,5000)==null) return false;
			return true;
		}
		
		public bool acsUrl(string url)
		{
			if(tel.sendCommand("cwmpcmd set acsUrl \""+url+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsUsername(string username)
		{
			if(tel.sendCommand("cwmpcmd set username \""+username+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsPassword(string password)
		{
			if(tel.sendCommand("cwmpcmd set password \""+password+"\"",5000)==null) return false;
			return true;
		}
		
		public bool cpePath(string path)
		{
			if(tel.sendCommand("cwmpcmd set reqpath \""+path+"\"",5000)==null) return false;
			return true;
		}
		
		public bool cpePort(int port)
		{
			if(tel.sendCommand("cwmpcmd set reqport "+port,5000)==null) return false;
			return true;
		}
		
		public bool cpeUsername(string username)
		{
			if(tel.sendCommand("cwmpcmd set requsername \""+username+"\"",5000)==null) return false;
			return true;
		}

		public bool cpePassword(string password)
		{
			if(tel.sendCommand("cwmpcmd set reqpassword \""+password+"\"",5000)==null) return false;
			return true;
		}

		public bool periodicEnable(string state)
		{
			if(tel.sendCommand("cwmpcmd set periodicEnable "+state,5000)==null) return false;
			return true;
		}
		
		public bool periodicInterval(long time)
		{
			if(tel.sendCommand("cwmpcmd set informInterval "+time,5000)==null) return false;
			return true;
		}
		
		public bool acsSave()
		{
			// Saves all the cwmpcmd settings with one command, so call it after the setters.
			if(tel.sendCommand("cwmpcmd set save",5000)==null) return false;
			return true;
		}
	}
}
