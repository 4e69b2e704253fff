/*
 * Configures modems whose WAN link is created whole by one "config wan interface add pppoe"
 * command. The WAN setters only store values or option fragments. wanSave removes the listed
 * interfaces and adds a new one built from them, so all the setters must run before it. Wireless
 * and remote-management commands are sent inside a shell entered with "sh" and then
 * "configuration", and wlanSave and acsSave leave that shell to save. Noise margins come from
 * fixed lines of the "show wan adsl" report.
 */
using System;

namespace brateLix.config
{
	class ModemTypeC:config.IModem
	{
		private TelnetConnection tel;
		private long vpi,vci;
		/// <summary>
		/// Each option fragment starts with a space because wanSave appends it straight after other
		/// words; a fragment left null adds nothing, since concatenating null gives empty text.
		/// </summary>
		private string encap,username,password,connectionType,defaultRoute,nat;
		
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
			this.connectionType=" connecttype continuous";
			return true;
		}
		
		public bool wanInitialize(string index)
		{
			// Returns false without sending anything; this class has no numbered WAN node.
			return false;
		}
		
		public bool encapsulation(string mode)
		{
			this.encap=mode;
			return true;
		}
		
		public bool enableDefaultRoute()
		{
			this.defaultRoute=" bridge-setting disable";
			return true;
		}
		public bool enableNat()
		{
			this.nat=" napt on";
			return true;
		}
		
		public bool pppUserName(string username)
		{
			this.username=username;
			return true;
		}
		
		public bool pppPassword(string pppPassword)
		{
			this.password=pppPassword;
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
			// Lists the existing interfaces so they can be removed before the new one is added;
			// the table title, the column header and a trailing "$" prompt are stripped first.
			string result=tel.sendCommand("show wan interface",5000);
			if(result==null) return false;
			if(result.Contains("wan interface table:"))
			{
				result=result.Replace("wan interface table:","");
			}
			if(result.Contains("interface vpi/vci encap droute protocol ip address gateway status"))
			{
				result=result.Replace("interface vpi/vci encap droute protocol ip address gateway status","");
			}
			if(result.Length>0 && result.EndsWith("$"))
			{
				result=result.Substring(0,result.Length-1);
			}
			result=result.Trim();
			// Every run of spaces and tabs becomes a single space; the first word of each line
			// names an interface.
			result =System.Text.RegularExpressions.Regex.Replace(result,"[ \\t]+"," ");
			string []lines=result.Split(new char[]{'\n'});
			foreach(string i in lines)
			{
				string []words=i.Trim().Split(new char[]{' '}); 
				string index=words[0];
				// Each piece is sent to the interface delete command and followed by a save; the
				// replies to both are ignored.
				this.tel.sendCommand("config wan interface delete "+index,5000);
				this.tel.sendCommand("config save",5000);
			}
			// With vpi 0, vci 35, encap E, username U and password P, the stored fragments build
			// "config wan interface add pppoe vpi 0 vci 35 encapsulation E napt on username U
			// password P connecttype continuous defaultgw on bridge-setting disable".
			result=tel.sendCommand("config wan interface add pppoe vpi "+vpi+" vci "+vci+" encapsulation "+encap+nat+" username "+username+" password "+password+connectionType+" defaultgw on"+defaultRoute,5000);
			if(result==null) return false;
			// Enables the new interface under the name pppoe1 and ignores the reply; only the add
			// and the final save decide the result.
			this.tel.sendCommand("config wan interface modify pppoe1 enable",5000);
			result=tel.sendCommand("config save",5000);
			if(result==null) return false; else return true;
			
		}
		
		public bool disconnect()
		{
			this.tel.disconnect();
			return true;
		}
		
		public bool wlanInitialize()
		{
			// Enters the shell and the configuration mode that ssid, wifiKey, channel and
			// securityMode expect, so those calls must come after this one.
			string session=tel.sendCommand("sh",5000);
			if(session==null) return false;
			session=tel.sendCommand("configuration",5000);
			if(session==null) return false;
			return true;
		}

		public bool ssid(string ssid)
		{
			if(tel.sendCommand("wlan ssid \""+ssid+"\"",5000)==null) return false;
			return true;
		}
		
		public bool wifiKey(string preSharedKey)
		{
			if(tel.sendCommand("wlan wpapsk "+preSharedKey,5000)==null) return false;
			return true;
		}
		
		public bool channel(int channel)
		{
			if(tel.sendCommand("wlan channel "+channel,5000)==null) return false;
			return true;
		}

		
		public bool securityMode(string mode)
		{
			// "wpapsk" is translated into the value this command takes; any other mode is sent
			// unchanged.
			if(mode.Equals("wpapsk"))
			{
				mode="2";
			}
			if(tel.sendCommand("wlan encrypt "+mode,5000)==null) return false;
			return true;
		}
		
		public bool wlanSave()
		{
			// Leaves both modes and saves, then re-enters them to restart the wireless; only the
			// reply to the restart decides the result.
			tel.sendCommand("exit",5000);
			tel.sendCommand("quit",5000);
			tel.sendCommand("config save",5000);
			
			tel.sendCommand("sh",5000);
			tel.sendCommand("configuration",5000);
			string response=tel.sendCommand("wlan restart",5000);
			if(response==null) return false;
			return true;
		}
		
		public bool reboot()
		{
			// The reply is ignored, so this method always returns true.
			tel.sendCommand("reboot",5000);
			return true;
		}
		
		public bool resetFactory()
		{
			// Reports failure without sending any command.
			return false;
		}

		public float downStream()
		{
			Functions func=new Functions();
			string response = tel.sendCommand("show wan adsl",5000);
			if(response==null) return 0;
			string[] lines=response.Split(new char[]{'\n'});
			// The down margin is read from the ninth line of the report. If that line lacks the
			// lower-cased label the result is 0, and "--" there means no value and gives -1. A
			// report shorter than nine lines throws IndexOutOfRangeException, and a non-numeric
			// value throws in float.Parse.
			string tmp=lines[8];
			tmp=tmp.ToLower();
			if(tmp.Contains("snr margin down stream"))
			{
				 tmp = tmp.Replace("snr margin down stream","");
			}
			else
			{
				return 0;
			}
			
			if(tmp.Contains("--"))return -1;
			
			tmp=tmp.Trim();
			
			return float.Parse(tmp,System.Globalization.CultureInfo.InvariantCulture);
		}
		
		public float upStream()
		{
			Functions func=new Functions();
			string response = tel.sendCommand("show wan adsl",5000);
			if(response==null) return 0;
			string[] lines=response.Split(new char[]{'\n'});
			// Same scheme on the tenth line for the up margin; that line is also passed to
			// func.log.
			string tmp=lines[9];
			tmp=tmp.ToLower();
			func.log(tmp);
			if(tmp.Contains("snr margin up stream"))
			{
				 tmp = tmp.Replace("snr margin up stream","");
			}
			else
			{
				return 0;
			}
			
			if(tmp.Contains("--"))return -1;
			
			tmp=tmp.Trim();
			
			return float.Parse(tmp,System.Globalization.CultureInfo.InvariantCulture);
		}
		
		public bool switchOn(string state)
		{
			// Re-enters the shell and configuration mode. A state of "1" enables cwmp and any other
			// state disables it.
			tel.sendCommand("sh",5000);
			tel.sendCommand("configuration",5000);
			if(tel.sendCommand("cwmp "+(state=="1"?"enable":"disable"),5000)==null) return false;
			return true;
		}
		
		public bool acsUrl(string url)
		{
			if(tel.sendCommand("cwmp server url \""+url+"\"",5000)==null) return false;
			return true;
		}
		
		public bool acsUsername(string username)
		{
			if(tel.sendCommand("cwmp server username \""+username+"\"" ,5000)==null) return false;
			return true;
		}
		
		public bool acsPassword(string password)
		{
			if(tel.sendCommand("cwmp server passwd \""+password+"\"" ,5000)==null) return false;
			return true;
		}
		
		public bool cpePath(string path)
		{
			if(tel.sendCommand("cwmp conreq path \""+path+"\"" ,5000)==null) return false;
			return true;
		}
		
		public bool cpePort(int port)
		{
			if(tel.sendCommand("cwmp conreq port \""+port+"\"" ,5000)==null) return false;
			return true;
		}
		
		public bool cpeUsername(string username)
		{
			if(tel.sendCommand("cwmp conreq username \""+username+"\"" ,5000)==null) return false;
			return true;
		}

		public bool cpePassword(string password)
		{
			if(tel.sendCommand("cwmp conreq passwd \""+password+"\"" ,5000)==null) return false;
			return true;
		}
		
		public bool periodicEnable(string state)
		{
			// A state of "1" enables periodic inform and any other state disables it.
			if(tel.sendCommand("cwmp inform "+(state=="1"?"enable":"disable"),5000)==null) return false;
			return true;
		}
		
		public bool periodicInterval(long time)
		{
			if(tel.sendCommand("cwmp inform interval "+time,5000)==null) return false;
			return true;
		}
		
		public bool acsSave()
		{
			// Leaves both modes, then sends "config" and "save" as two separate commands; only the
			// reply to the last one is checked.
			tel.sendCommand("exit",5000);
			tel.sendCommand("quit",5000);
			tel.sendCommand("config",5000);
			if(tel.sendCommand("save",5000)==null) return false;
			return true;
		}
	}
}
