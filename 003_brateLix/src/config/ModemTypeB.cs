/*
 * Configures the modem with "wan node" and "wan tr069" commands over telnet, but handles Wi-Fi in
 * its own way. ssid only records the name. wifiKey changes the key, rejoins the wireless network
 * with the new key, opens a fresh telnet session and only then sets the SSID. Several interface
 * methods return true without sending anything, so callers can run the same sequence as for other
 * models. connect must run first because every command uses the connection it creates.
 */
using System;
using System.Windows.Forms;
using brateLix.utlities;


namespace brateLix.config
{
	class ModemTypeB:config.IModem
	{
		private TelnetConnection tel;
		/// <summary>
		/// Source of the "modemIpAddress" setting that wifiKey reads when it reconnects.
		/// </summary>
		private Option option=new Option();
		/// <summary>
		/// Created inside wifiKey to look up the modem address when no address is stored.
		/// </summary>
		private Network network;
		private string wifiName;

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
			// Always works on WAN node 1; the overload that takes an index sends nothing and
			// returns true.
			if(tel.sendCommand("wan node index 1",5000)==null) return false;
			if(tel.sendCommand("wan node routeip on",5000)==null) return false;
			if(tel.sendCommand("wan node wanip dynamic",5000)==null) return false;
			if(tel.sendCommand("wan node nailedup on",5000)==null) return false;
			if(tel.sendCommand("wan node ppp idletime 0",5000)==null) return false;
			return true;
		}
		
		public bool wanInitialize(string index)
		{
			return true;
		}
		
		public bool encapsulation(string mode)
		{
			if(tel.sendCommand("wan node encap pppoe",5000)==null) return false;
			if(tel.sendCommand("wan node mux "+mode,5000)==null) return false;
			return true;
		}
		
		public bool enableDefaultRoute()
		{
			return true;
		}
			
		public bool enableNat()
		{
			if(tel.sendCommand("wan node nat sua",5000)==null) return false;
			return true;
		}
		
		public bool pppUserName(string username)
		{
			if(tel.sendCommand("wan node ppp username "+username,5000)==null) return false;
			return true;
		}
		
		public bool pppPassword(string pppPassword)
		{
			if(tel.sendCommand("wan node ppp password "+pppPassword,5000)==null) return false;
			return true;
		}
		
		public bool serviceName(string serviceName)
		{
			if(tel.sendCommand("wan node service "+serviceName,5000)==null) return false;
			return true;
		}
		
		public bool vpiVci(long vpi,long vci)
		{
			if(tel.sendCommand("wan node vpi "+vpi,5000)==null) return false;
			if(tel.sendCommand("wan node vci "+vci,5000)==null) return false;
			return true;
		}
		
		public bool wanSave()
		{
			string response=tel.sendCommand("wan node save",5000);
			if(response==null) return false;
			// Success requires this exact confirmation text in the reply, so any other reply, not
			// only a missing one, returns false.
			if(response.Contains("wan node: save ok"))
			{
				return true;
			}
			else
			{
		        return false;				
			}

			
		}

		
		public bool disconnect()
		{
			this.tel.disconnect();
			return true;
		}
		
		public bool wlanInitialize()
		{
			return true;
		}

		public bool ssid(string ssid)
		{
			// Only recorded here; wifiKey sends it after the new key is in place.
			this.wifiName=ssid;
			return true;
		}
		
		public bool wifiKey(string preSharedKey)
		{
			try
			{
				GlobalData gd= new GlobalData();
				this.network=new Network();
				utlities.Wireless wl=new utlities.Wireless();
				// Wireless network the computer is joined to right now; without one, no key change
				// is attempted.
				string wifiNameId=wl.getCurrentWiFi();
				if(wifiNameId==null) return false;
				// The replies to these three security commands are ignored; success is judged by
				// whether the computer can rejoin with the new key.
				tel.sendCommand("wcfg security 1 mode wpapsk",5000);
				tel.sendCommand("wcfg security 1 passphrase "+preSharedKey,5000);
				tel.sendCommand("wcfg security 1 save",5000);
				// Rejoins the current network with the new key; if that fails, false is returned
				// and the SSID is left unchanged.
				if(wl.connectToWiFi(wifiNameId,preSharedKey,300000)==false) return false;
				if(wifiName!=null)
				{
					// The stored option supplies the address unless it is missing or "[default]",
					// in which case the network is asked for the modem address.
					string gateway=option.get("modemIpAddress");
					if(gateway==null || gateway=="[default]")
						gateway=this.network.getModemIp();
					// The first session is closed and connect opens a new one on port 23, so the
					// SSID commands go through that new connection.
					tel.disconnect();
					if(connect(gateway,23))
					{
						if(login(gd.getModemLogin(),gd.getModemPassword()))
						{
							// The replies to the SSID commands are ignored; once login succeeds,
							// this path returns true.
							tel.sendCommand("wcfg ssid 1 ssid \""+wifiName+"\"",5000);
							tel.sendCommand("wcfg ssid 1 save",5000);
							return true;
						}
						else
						{
							return false;
						}

					}
					else
					{
						 return false;
					}
				}
				else
				{
					return true;
				}

			}
			catch(Exception)
			{}

			return false;
		}
		
		public bool channel(int channel)
		{
			return true;
		}
		
		public bool securityMode(string mode)
		{
			return true;
		}
		
		public bool wlanSave()
		{
			return true;
		}
		
		public bool reboot()
		{
			if(tel.sendCommand("sys reboot",5000)==null) return false;
			return true;
		}
		
		public bool resetFactory()
		{
			string response=tel.sendCommand("restoredefault",5000);
			// Only a reply containing "restoredefault success" counts as a completed reset.
			if(response!=null && response.Contains("restoredefault success"))
			{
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
			if(response==null) return 0;
			if(response.Contains("adsl modem not up"))return -1;
			else
			{
				// Same parse as the other "wan node" model: the label and "db" are removed from
				// the third reply line before float.Parse, which throws on a short or malformed
				// reply.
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
			// Loads the tr069 settings before changing them; this reply is ignored, and the call
			// passes a shorter wait than the other commands.
			tel.sendCommand("wan tr069 load",500);
			if(tel.sendCommand("wan tr069 active "+state,5000)==null) return false;

			return true;
		}
		
		public bool acsUrl(string url)
		{
			if(tel.sendCommand("wan tr069 acsUrl \""+url+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsUsername(string username)
		{
			if(tel.sendCommand("wan tr069 username \""+username+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsPassword(string password)
		{
			if(tel.sendCommand("wan tr069 password \""+password+"\"",5000)==null) return false;
			return true;
		}
		
		public bool cpePath(string path)
		{
			// Sends the path under both spellings of the option and ignores both replies, so this
			// method always returns true.
			tel.sendCommand("wan tr069 reqPath  \""+path+"\"",5000);
			tel.sendCommand("wan tr069 reqpath  \""+path+"\"",5000);
			return true;
		}
		
		public bool cpePort(int port)
		{
			if(tel.sendCommand("wan tr069 reqport "+port,5000)==null) return false;
			return true;
		}
		
		public bool cpeUsername(string username)
		{
			if(tel.sendCommand("wan tr069 requsername \""+username+"\"",5000)==null) return false;
			return true;
		}

		public bool cpePassword(string password)
		{
			if(tel.sendCommand("wan tr069 reqpassword \""+password+"\"",5000)==null) return false;
			return true;
		}

		public bool periodicEnable(string state)
		{
			if(tel.sendCommand("wan tr069 periodicEnable "+state,5000)==null) return false;
			return true;
		}
		
		public bool periodicInterval(long time)
		{
			if(tel.sendCommand("wan tr069 informInterval "+time,5000)==null) return false;
			return true;
		}
		
		public bool acsSave()
		{
			// tr069 changes are written here with a single save command, after the setters above.
			if(tel.sendCommand("wan tr069 save",5000)==null) return false;
			return true;
		}
	}
}
