/*
 * Common command set that every modem class implements, so callers can configure any model the
 * same way. Most methods return true on success and false on a missing reply or an unsupported
 * operation. downStream and upStream return a margin, 0 or -1.
 */
namespace brateLix.config
{
	public interface IModem
	{
		/// <summary>
		/// Call first, because every implementation creates its telnet session here.
		/// </summary>
		bool connect(string ipAddress,int port);
		bool login(string userName,string password);
		bool wanInitialize();
		bool wanInitialize(string index);
		bool encapsulation(string mode);
		bool enableDefaultRoute();
		bool enableNat();
		bool pppUserName(string username);
		bool pppPassword(string pppPassword);
		bool serviceName(string serviceName);
		bool vpiVci(long vpi,long vci);
		bool wanSave();
		bool disconnect();
		bool wlanInitialize();
		bool ssid(string ssid);
		bool wifiKey(string preSharedKey);
		bool channel(int channel);
		bool securityMode(string mode);
		bool wlanSave();
		bool reboot();
		bool resetFactory();
		float downStream();
		float upStream();
		bool switchOn(string state);
		bool acsUrl(string url); 
		bool acsUsername(string username);
		bool acsPassword(string password);
		bool cpePath(string path);
		bool cpePort(int port);
		bool cpeUsername(string username);
		bool cpePassword(string password);
		bool periodicEnable(string state);
		bool periodicInterval(long time);
		bool acsSave();
	}
}
