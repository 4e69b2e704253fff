/*
 * Drives the modem's command line over one telnet session with "wan node", "rtwlan node" and "sys
 * cwmp" commands, sent one at a time, and treats a null reply as failure. connect must be called
 * before any other method, because every command goes through the connection it creates. The WAN
 * setters send their command at once and also remember their argument. This lets wanSave replay
 * the whole WAN setup on node index 1 if the first save is refused. wifiKey likewise re-sends the
 * remembered SSID after the key.
 */
using System;

namespace brateLix.config
{
	class ModemTypeA:config.IModem
	{
		/// <summary>
		/// Created by connect; every other method dereferences it, so calling one of them before
		/// connect throws NullReferenceException.
		/// </summary>
		private TelnetConnection tel;
		/// <summary>
		/// Last values passed to the WAN setters and to ssid; wanSave and wifiKey send them again.
		/// </summary>
		private string encap,username,password,service,wifiName;
		private long vpi,vci;
		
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
			// Selects node 3 and sets it up as a routed, always-up, dynamic-IP link with no idle
			// timeout; the method stops at the first null reply, leaving the later settings
			// unsent.
			if(tel.sendCommand("wan node index 3",5000)==null) return false;
			if(tel.sendCommand("wan node routeip on",5000)==null) return false;
			if(tel.sendCommand("wan node wanip dynamic",5000)==null) return false;
			if(tel.sendCommand("wan node nailedup on",5000)==null) return false;
			if(tel.sendCommand("wan node ppp idletime 0",5000)==null) return false;
			return true;
		}
		
		public bool wanInitialize(string index)
		{
			// Same sequence as the parameterless overload, but on a caller-chosen node index;
			// wanSave calls it with "1" when it retries.
			if(tel.sendCommand("wan node index "+index,5000)==null) return false;
			if(tel.sendCommand("wan node routeip on",5000)==null) return false;
			if(tel.sendCommand("wan node wanip dynamic",5000)==null) return false;
			if(tel.sendCommand("wan node nailedup on",5000)==null) return false;
			if(tel.sendCommand("wan node ppp idletime 0",5000)==null) return false;
			return true;
		}
		
		public bool encapsulation(string mode)
		{
			// Stored before sending, so a replay in wanSave reuses the mode even if this send
			// failed.
			encap=mode;
			if(tel.sendCommand("wan node encap pppoe",5000)==null) return false;
			if(tel.sendCommand("wan node mux "+mode,5000)==null) return false;
			return true;
		}
		
		public bool enableDefaultRoute()
		{
			if(tel.sendCommand("wan node default_r enable",5000)==null) return false;
			return true;
		}
			
		public bool enableNat()
		{
			if(tel.sendCommand("wan node nat sua",5000)==null) return false;
			return true;
		}
		
		public bool pppUserName(string username)
		{
			this.username=username;
			if(tel.sendCommand("wan node ppp username "+username,5000)==null) return false;
			return true;
		}
		
		public bool pppPassword(string pppPassword)
		{
			this.password=pppPassword;
			if(tel.sendCommand("wan node ppp password "+pppPassword,5000)==null) return false;
			return true;
		}
		
		public bool serviceName(string serviceName)
		{
			this.service=serviceName;
			if(tel.sendCommand("wan node service "+serviceName,5000)==null) return false;
			return true;
		}
		
		public bool vpiVci(long vpi,long vci)
		{
			this.vpi=vpi;
			this.vci=vci;
			// Each number is sent as its own command, e.g. vpi 0 and vci 35 send "wan node vpi 0"
			// and then "wan node vci 35".
			if(tel.sendCommand("wan node vpi "+vpi,5000)==null) return false;
			if(tel.sendCommand("wan node vci "+vci,5000)==null) return false;
			return true;
		}
		
		public bool wanSave()
		{
			string response=tel.sendCommand("wan node save",5000);
			if(response==null) return false;
			// A reply that mentions an unconfigured site name or a collision triggers a full
			// replay on node 1 from the stored values. The results of the replay steps are
			// ignored, and only the null check on the second save decides the outcome. Any other
			// reply, even an error text, counts as success.
			if(response.Contains("sitename is not configured")|| response.Contains("collision"))
			{
				// Node 1 is selected first, then the stored settings are sent in the same order as
				// the normal setup.
				wanInitialize("1");
				encapsulation(encap);
				enableDefaultRoute();
				enableNat();
				pppUserName(username);
				pppPassword(password);
				serviceName(service);
				vpiVci(vpi,vci);
				response=tel.sendCommand("wan node save",5000);
				if(response==null) return false;				
			}
	        return true;
		}

		
		public bool disconnect()
		{
			this.tel.disconnect();
			return true;
		}
		
		public bool wlanInitialize()
		{
			if(tel.sendCommand("rtwlan node index 1",5000)==null) return false;
			return true;
		}

		public bool ssid(string ssid)
		{
			this.wifiName=ssid;
			if(tel.sendCommand("rtwlan node ssid \""+ssid+"\"",5000)==null) return false;
			return true;
		}
		
		public bool wifiKey(string preSharedKey)
		{
			// When ssid was called earlier on this object, the SSID is sent again after the key;
			// the key is always sent first.
			if(this.wifiName!=null)
			{
				if(tel.sendCommand("rtwlan node wpapsk "+preSharedKey,5000)==null) return false;
				if(ssid(this.wifiName)==false) return false;
				return true;				
			}
			else
			{
				if(tel.sendCommand("rtwlan node wpapsk "+preSharedKey,5000)==null) return false;
				return true;
			}

		}
		
		public bool channel(int channel)
		{
			if(tel.sendCommand("rtwlan node channel "+channel,5000)==null) return false;
			return true;
		}

		
		public bool securityMode(string mode)
		{
			if(tel.sendCommand("rtwlan node authmode "+mode,5000)==null) return false;
			return true;
		}
		
		public bool wlanSave()
		{
			if(tel.sendCommand("rtwlan node save",5000)==null) return false;
			return true;
		}
		
		public bool reboot()
		{
			if(tel.sendCommand("sys reboot",5000)==null) return false;
			return true;
		}
		
		public bool resetFactory()
		{
			string response=tel.sendCommand("sys romreset",5000);
			// The factory reset asks for confirmation, and only a reply ending in "?" is answered
			// with "yes"; the reply to that answer is ignored.
			if(response!=null && response.EndsWith("?"))
			{
				tel.sendCommand("yes",5000);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public float downStream()
		{
			string response = tel.sendCommand("show wan adsl linedata near",5000);
			// A missing reply gives 0 and a down line gives -1, so neither one is a measured
			// margin.
			if(response==null) return 0;
			if(response.Contains("adsl modem not up"))return -1;
			else
			{
				// The margin is read from the third line of the reply. For "noise margin
				// downstream: 12.5 db", removing the label and "db" and trimming leaves "12.5",
				// read with a dot as the decimal point whatever the computer's culture. float.Parse
				// throws if the reply has fewer than three lines or if the text is not a number.
				string[] lines=response.Split(new char[]{'\n'});
				string tmp=lines[2];
				tmp = tmp.Replace("noise margin downstream:","");   
				tmp=tmp.Replace("db","");
				tmp=tmp.Trim();
				return float.Parse(tmp,System.Globalization.CultureInfo.InvariantCulture);
			}
		}
		
		public float upStream()
		{
			string response = tel.sendCommand("show wan adsl linedata far",5000);
			if(response==null) return 0;
			if(response.Contains("adsl modem not up"))return -1;
			else
			{
				// Same parsing as downStream, applied to the far-end report with the upstream
				// label.
				string[] lines=response.Split(new char[]{'\n'});
				string tmp=lines[2];
				tmp = tmp.Replace("noise margin upstream:","");   
				tmp=tmp.Replace("db","");
				tmp=tmp.Trim();
				return float.Parse(tmp,System.Globalization.CultureInfo.InvariantCulture);			
			}
		}

		
		
		
		public bool switchOn(string state)
		{
			if(tel.sendCommand("sys cwmp switch "+state,5000)==null) return false;
			return true;
		}
		
		public bool acsUrl(string url)
		{
			// String values for cwmp are wrapped in double quotes so they can hold spaces;
			// switchOn, cpePort, periodicEnable and periodicInterval send their value unquoted.
			if(tel.sendCommand("sys cwmp acsurl \""+url+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsUsername(string username)
		{
			if(tel.sendCommand("sys cwmp acsusername \""+username+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsPassword(string password)
		{
			if(tel.sendCommand("sys cwmp acspassword \""+password+"\"",5000)==null) return false;
			return true;
		}
		
		public bool cpePath(string path)
		{
			if(tel.sendCommand("sys cwmp cpepath \""+path+"\"",5000)==null) return false;
			return true;
		}
		
		public bool cpePort(int port)
		{
			if(tel.sendCommand("sys cwmp cpeport "+port,5000)==null) return false;
			return true;
		}
		
		public bool cpeUsername(string username)
		{
			if(tel.sendCommand("sys cwmp cpeusername \""+username+"\"",5000)==null) return false;
			return true;
		}

		public bool cpePassword(string password)
		{
			if(tel.sendCommand("sys cwmp cpepassword \""+password+"\"",5000)==null) return false;
			return true;
		}
		
		public bool periodicEnable(string state)
		{
			if(tel.sendCommand("sys cwmp prdenable "+state,5000)==null) return false;
			return true;
		}
		
		public bool periodicInterval(long time)
		{
			if(tel.sendCommand("sys cwmp prdinterval "+time,5000)==null) return false;
			return true;
		}
		
		public bool acsSave()
		{
			// Returns true without sending a command, since each cwmp setting above is sent as
			// soon as it is set.
			return true;
		}
	}
}
