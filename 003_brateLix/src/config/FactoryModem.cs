/*
 * Maps a modem model string to one of five IModem command-set classes, so callers can drive every
 * supported model through the same interface. A string that matches no case exactly yields null,
 * and callers must check for it before use. This includes a string that differs only in case or
 * spacing.
 */
namespace brateLix.config
{
	class FactoryModem
	{
		public static IModem createModem(string modemBrand)
		{
			IModem modem=null;
			switch(modemBrand)
			{
				case "D-Link DSL-2600U":
				case "Zoltrix ZW616":
				case "ZyXEL DEL 1201":
				case "ZyXEL P-660HN":
				case "TP-LINK TD-W8901N":
				case "TP-LINK TD-W8901G":
				case "TP-LINK TD-w8961N":
				case "TP-LINK TD-W8961N":
				case "TP-LINK TD-W8961ND":
				case "TP-LINK TD-W8151N":
					modem=new ModemTypeA();
					break;
				case "ZyXEL P-660HW":
					modem=new ModemTypeB();
					break;
				case "Alfex Wireless 4 Ports":
				case "ASUS DSL N10S":
				case "Zoltrix ZW919":
				case "D-Link DSL-2730U Old":
				case "D-Link DSL-2740U":
					modem=new ModemTypeC();
					break;
				case "ZyXEL DEL 1202":
				case "ZyXEL DEL 1312":
					modem=new ModemTypeD();
					break;
				case "D-Link DSL-2730U":
				case "D-Link DSL-2750U":
					modem=new ModemTypeE();
					break;
				
			}
			// Still null when the switch matched no case.
			return modem;
		}
	}
}
