/*
 * Collects WAN, Wi-Fi and remote-management values in fields and sends each group as one or two
 * commands. wanSave deletes and re-adds the PPPoE connection. wifiKey sets the key, then
 * reconnects to set the channel and SSID, and acsSave writes the tr069 settings. The setters must
 * run first, because unset fields go into these commands as empty text or 0. Reboot and reset
 * return false, and both noise margins return 0.
 */
using System;
using brateLix.utlities;
using System.Threading;
using System.Windows.Forms;


namespace brateLix.config
{
	class ModemTypeE:config.IModem
	{
	
		private Option option=new Option();
		private TelnetConnection tel;
		private Functions f=new Functions();
		private Network network=new Network();
		private long vpi,vci,perInterval;
		private int wifiChannel;
		private string wifiName,acsurl,acsusername,acspassword,cpeusername,cpepassword,encap,pppusername,ppppassword,nat;
		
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
			return true;
			
		}
		
		public bool wanInitialize(string index)
		{
			return true;
		}
		
		public bool encapsulation(string mode)
		{
			encap=mode;
			return true;
		}
		
		public bool enableDefaultRoute()
		{
			return true;
		}
			
		public bool enableNat()
		{
			nat="nat enable";
			return true;
		}
		
		public bool pppUserName(string username)
		{
			pppusername=username;
			return true;
		}
		
		public bool pppPassword(string pppPassword)
		{
			ppppassword=pppPassword;
			return true;
		}
		
		public bool serviceName(string serviceName)
		{
			return true;
		}
		
		public bool vpiVci(long vpi,long vci)
		{
			this.vpi=vpi;
			this.vci=vci;
			return true;
		}
		
		public bool wanSave()
		{
			try
			{
				string response =tel.sendCommand("wan show",1000*10);
				// A null reply throws NullReferenceException here and reaches the catch, which
				// returns false. An existing connection on the same PVC is only logged, and the
				// delete below runs either way.
				if(response.Contains(vpi+"/"+vci))
				{
					f.log("already exists");
				}
				
				// Removes any connection on this PVC before the add, and ignores the reply.
				tel.sendCommand("wan del PVC:"+vpi+"/"+vci,1000*10);
				// With vpi 0 and vci 35 this builds "wan add pppoe 0 35 E nat enable username U
				// password P dialup AlwaysOn"; without enableNat, nat is null and leaves two
				// spaces in its place.
				string start="wan add pppoe "+vpi+" "+vci+" "+encap+" "+nat+" username "+pppusername+" password "+ppppassword+" dialup AlwaysOn"; 
				response=tel.sendCommand(start,1000*10);
				if(response==null) return false;
				return true;
				 
			}
			catch(Exception e)
			{
				f.log(e.Message);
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
			wifiName=ssid;
			return true;
		}
		
		public bool wifiKey(string preSharedKey)
		{
			try
			{
				GlobalData gd=new GlobalData();
				tel.sendCommand("wlan config 1 encryption wpa auto TKIPAES psk 100 "+preSharedKey,5000);
				// Waits 3000 ms after the key change, and another 5000 ms before reconnecting when
				// an SSID is pending.
				Thread.Sleep(3000);
				if(wifiName!=null)
				{
					Thread.Sleep(5000);
					string gateway=option.get("modemIpAddress");
					if(gateway==null || gateway=="[default]")
					  gateway=network.getModemIp();
					// The first session is closed and connect opens a new one on port 23 for the
					// channel and SSID; the channel is 0 if channel was never called.
					tel.disconnect();
					if(connect(gateway,23))
					{
						if(login(gd.getModemLogin(),gd.getModemPassword()))
						{
							tel.sendCommand("wlan config 1 basic channel "+this.wifiChannel,5000);
							// Both replies are ignored; the SSID is quoted so it can hold spaces.
							tel.sendCommand("wlan config 1 basic ssid \""+wifiName+"\"",5000);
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
			catch(Exception e)
			{
				f.log(e.Message);
			}

			return false;
		}
		
		public bool channel(int channel)
		{
			wifiChannel=channel;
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
			return false;
		}
		
		public bool resetFactory()
		{
			return false;
		}

		public float downStream()
		{
			return 0;
		}
		
		public float upStream()
		{
			return 0;
		}
				
		
		public bool switchOn(string state)
		{
			return true;
		}
		
		public bool acsUrl(string url)
		{
			this.acsurl=url;
			return true;
		}
		
		public bool acsUsername(string username)
		{
			this.acsusername=username;
			return true;
		}
		
		public bool acsPassword(string password)
		{
			this.acspassword=password;
			return true;
		}
		
		public bool cpePath(string path)
		{
			return true;
		}
		
		public bool cpePort(int port)
		{
			return true;
		}
		
		public bool cpeUsername(string username)
		{
			this.cpeusername=username;
			return true;
		}

		public bool cpePassword(string password)
		{
			this.cpepassword=password;
			return true;
		}

		public bool periodicEnable(string state)
		{
			return true;
		}
		
		public bool periodicInterval(long time)
		{
			perInterval=time;
			return true;
		}
		
		public bool acsSave()
		{
			// Enables connection requests with the cpeUsername and cpePassword values and ignores
			// the reply. It then sends the interval, URL, username and password in that order as
			// one command, and only the reply to that command decides the result.
			tel.sendCommand("tr069 request enable username "+cpeusername+" password "+cpepassword,5000);
			if(tel.sendCommand("tr069 config "+perInterval+" "+acsurl+" "+acsusername+" "+acspassword,1000*10)==null) return false;
			return true;
		}
	}
}
