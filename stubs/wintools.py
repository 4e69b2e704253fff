#!/usr/bin/env python3
"""Stands in for the Windows computer that brateLix repairs: its network cards, firewall, DNS
client service, Wi-Fi profiles and control panel. The tools in stubs/bin (netsh.exe, ipconfig.exe,
cmd.exe, tracert.exe, net.exe, control.exe) are thin wrappers over this module; they
read and change one state file, $STUBS_STATE_DIR/windows.json (default /tmp/bratelix-stubs), and
print what the Windows tool prints. A static address or DNS server is only stored, never applied
to this machine.

Run as a command, for tests and hand runs:
  wintools.py reset          fresh default state (two connected cards on DHCP, firewall on, ...)
  wintools.py unplug NAME    the card loses its link (cable out, or Wi-Fi not joined)
  wintools.py plug NAME      the card has its link again (Wi-Fi rejoins its saved network)
  wintools.py show           prints the state
"""
import fcntl, ipaddress, json, os, re, subprocess, sys
import xml.etree.ElementTree as ET

DIR = os.environ.get("STUBS_STATE_DIR") or "/tmp/bratelix-stubs"
STATE = os.path.join(DIR, "windows.json")
# What the DHCP server on the line hands out.
LEASE = {"ip": "127.0.0.2", "mask": "255.0.0.0", "gateway": "127.0.0.1", "dns": ["127.0.0.1"]}


def card(name, wireless):
    return {"name": name, "wireless": wireless, "connected": True, "enabled": True, "dhcp": True,
            "ip": None, "mask": None, "gateway": None, "dns": None,
            "ssid": "WELVEBEX" if wireless else None}


def default():
    return {"cards": [card("Ethernet", False), card("Wi-Fi", True)],
            "firewall": {"Domain": "ON", "Private": "ON", "Public": "ON"},
            "dnscache": "running", "dnsFlushes": 0, "winsockResets": 0,
            "profiles": {"WELVEBEX": {"ssid": "WELVEBEX", "authentication": "WPA2PSK", "key": "welvebex2014"}},
            "applets": []}


class State:
    """The state file, locked from load to save so that tools run side by side do not lose changes."""

    def __enter__(self):
        os.makedirs(DIR, exist_ok=True)
        self.lock = open(STATE + ".lock", "w")
        fcntl.flock(self.lock, fcntl.LOCK_EX)
        try:
            with open(STATE) as f:
                self.s = json.load(f)
        except (OSError, ValueError):
            self.s = default()
        return self.s

    def __exit__(self, *exc):
        if exc[0] is None:
            with open(STATE + ".tmp", "w") as f:
                json.dump(self.s, f, indent=1)
            os.replace(STATE + ".tmp", STATE)
        self.lock.close()


def find(s, name):
    for c in s["cards"]:
        if c["name"].lower() == (name or "").lower():
            return c
    return None


def addresses(c):
    """(ip, mask, gateway, dns list, dns from dhcp) as the card has them now."""
    if c["dhcp"]:
        lease = LEASE if c["connected"] else {"ip": None, "mask": None, "gateway": None, "dns": []}
        ip, mask, gw = lease["ip"], lease["mask"], lease["gateway"]
        dhcp_dns = lease["dns"]
    else:
        ip, mask, gw, dhcp_dns = c["ip"], c["mask"], c["gateway"], []
    if c["dns"] is None:
        return ip, mask, gw, dhcp_dns, True
    return ip, mask, gw, c["dns"], False


def params(tokens, names):
    """Windows netsh arguments: each one either name=value or by position in names."""
    out, free = {}, list(names)
    for t in tokens:
        key, eq, value = t.partition("=")
        key = {"addr": "address", "interface": "name"}.get(key.lower(), key.lower())
        if eq and key in names:
            out[key] = value
            if key in free:
                free.remove(key)
        elif free:
            out[free.pop(0)] = t
    return out


def valid_ip(text):
    try:
        return isinstance(ipaddress.ip_address(text or ""), ipaddress.IPv4Address)
    except ValueError:
        return False


SYNTAX = "The syntax supplied for this command is not valid. Check help for the correct syntax."
NOT_FOUND = "Element not found."


def config_text(c):
    ip, mask, gw, dns, from_dhcp = addresses(c)
    lines = ["", 'Configuration for interface "%s"' % c["name"],
             "    %-38s%s" % ("DHCP enabled:", "Yes" if c["dhcp"] else "No")]
    if ip:
        net = ipaddress.ip_network("%s/%s" % (ip, mask), strict=False)
        lines.append("    %-38s%s" % ("IP Address:", ip))
        lines.append("    %-38s%s (mask %s)" % ("Subnet Prefix:", net, mask))
    if gw:
        lines.append("    %-38s%s" % ("Default Gateway:", gw))
        lines.append("    %-38s%s" % ("Gateway Metric:", 0 if c["dhcp"] else 256))
    lines.append("    %-38s%s" % ("InterfaceMetric:", 50 if c["wireless"] else 25))
    return lines, dns, from_dhcp


def netsh(args):
    words = [a.lower() for a in args]
    with State() as s:
        if words[:3] == ["interface", "show", "interface"]:
            out = ["", "%-15s%-15s%-17s%s" % ("Admin State", "State", "Type", "Interface Name"),
                   "-" * 73]
            for c in s["cards"]:
                out.append("%-15s%-15s%-17s%s" % ("Enabled" if c["enabled"] else "Disabled",
                           "Connected" if c["connected"] else "Disconnected", "Dedicated", c["name"]))
            return out + [""], 0
        if words[:2] in (["interface", "ip"], ["interface", "ipv4"]):
            return interface_ip(s, words[2:4], args[4:])
        if words[:3] == ["wlan", "show", "interfaces"]:
            wl = [c for c in s["cards"] if c["wireless"]]
            out = ["", "There is %d interface on the system: " % len(wl), ""]
            for c in wl:
                out += ["    %-23s: %s" % ("Name", c["name"]),
                        "    %-23s: %s" % ("Description", "Wireless Network Adapter"),
                        "    %-23s: %s" % ("State", "connected" if c["ssid"] else "disconnected")]
                if c["ssid"]:
                    p = s["profiles"].get(c["ssid"], {})
                    out += ["    %-23s: %s" % ("SSID", c["ssid"]),
                            "    %-23s: %s" % ("Network type", "Infrastructure"),
                            "    %-23s: %s" % ("Authentication", {"WPA2PSK": "WPA2-Personal"}.get(p.get("authentication"), p.get("authentication"))),
                            "    %-23s: %s" % ("Connection mode", "Profile"),
                            "    %-23s: %s" % ("Signal", "99%"),
                            "    %-23s: %s" % ("Profile", c["ssid"])]
                out.append("")
            return out + ["    Hosted network status  : Not available", ""], 0
        if words[:3] == ["wlan", "add", "profile"]:
            p = params(args[3:], ["filename", "interface", "user"])
            try:
                root = ET.parse(p.get("filename", "")).getroot()
            except (OSError, ET.ParseError):
                return ["The system cannot find the file specified."], 1
            text = lambda tag: (root.find(".//{*}" + tag).text if root.find(".//{*}" + tag) is not None else None)
            name = text("name")
            verb = "updated" if name in s["profiles"] else "added"
            s["profiles"][name] = {"ssid": root.find(".//{*}SSID/{*}name").text,
                                   "authentication": text("authentication"), "key": text("keyMaterial")}
            wl = [c["name"] for c in s["cards"] if c["wireless"]]
            return ["Profile %s is %s on interface %s." % (name, verb, wl[0] if wl else "")], 0
        if words[:2] == ["wlan", "connect"]:
            p = params(args[2:], ["name", "ssid"])
            wl = [c for c in s["cards"] if c["wireless"]]
            if p.get("name") not in s["profiles"] or not wl:
                return ['There is no profile "%s" assigned to the specified interface.' % p.get("name")], 1
            wl[0]["ssid"] = s["profiles"][p["name"]]["ssid"]
            wl[0]["connected"] = True
            return ["Connection request was completed successfully."], 0
        if words[:2] == ["winsock", "reset"]:
            s["winsockResets"] += 1
            return ["", "Successfully reset the Winsock Catalog.",
                    "You must restart the computer in order to complete the reset.", ""], 0
        if words[:1] == ["advfirewall"] and words[2:3] == ["allprofiles"]:
            if words[1] == "set" and words[3:4] == ["state"] and words[4:5] in (["on"], ["off"]):
                for k in s["firewall"]:
                    s["firewall"][k] = words[4].upper()
                return ["Ok.", ""], 0
            if words[1] == "show":
                out = []
                for k, v in s["firewall"].items():
                    out += ["", "%s Profile Settings: " % k, "-" * 70, "%-38s%s" % ("State", v)]
                return out + ["Ok.", ""], 0
    return ["The following command was not found: %s." % " ".join(args)], 1


def interface_ip(s, words, rest):
    if words in (["show", "config"], ["show", "addresses"]):
        p = params(rest, ["name"])
        cards = [find(s, p["name"])] if "name" in p else s["cards"]
        if None in cards:
            return [NOT_FOUND], 1
        out = []
        for c in cards:
            lines, dns, from_dhcp = config_text(c)
            out += lines
            if words[1] == "config":
                head = "DNS servers configured through DHCP:" if from_dhcp else "Statically Configured DNS Servers:"
                out.append("    %-38s%s" % (head, dns[0] if dns else "None"))
                out += ["    %-38s%s" % ("", d) for d in dns[1:]]
                out.append("    %-38s%s" % ("Register with which suffix:", "Primary only"))
                out.append("    %-38s%s" % ("WINS servers configured through DHCP:" if c["dhcp"] else "Statically Configured WINS Servers:", "None"))
        return out + [""], 0
    if words == ["set", "address"]:
        p = params(rest, ["name", "source", "address", "mask", "gateway", "gwmetric"])
        c = find(s, p.get("name"))
        if c is None:
            return [NOT_FOUND], 1
        if p.get("source", "").lower() == "dhcp":
            if c["dhcp"]:
                return ["DHCP is already enabled on this interface.", ""], 1
            c.update(dhcp=True, ip=None, mask=None, gateway=None)
            return [""], 0
        if p.get("source", "").lower() != "static" or not valid_ip(p.get("address")) or not valid_ip(p.get("mask")) \
                or ("gateway" in p and not valid_ip(p["gateway"])):
            return [SYNTAX], 1
        c.update(dhcp=False, ip=p["address"], mask=p["mask"], gateway=p.get("gateway"))
        return [""], 0
    if words in (["set", "dns"], ["set", "dnsservers"]):
        p = params(rest, ["name", "source", "address", "register", "validate"])
        c = find(s, p.get("name"))
        if c is None:
            return [NOT_FOUND], 1
        if p.get("source", "").lower() == "dhcp":
            c["dns"] = None
            return [""], 0
        if p.get("source", "").lower() != "static" or not (valid_ip(p.get("address")) or p.get("address", "").lower() == "none"):
            return [SYNTAX], 1
        c["dns"] = [] if p["address"].lower() == "none" else [p["address"]]
        return [""], 0
    if words in (["add", "dns"], ["add", "dnsservers"]):
        p = params(rest, ["name", "address", "index", "validate"])
        c = find(s, p.get("name"))
        if c is None:
            return [NOT_FOUND], 1
        if not valid_ip(p.get("address")):
            return [SYNTAX], 1
        dns = addresses(c)[3] if c["dns"] is None else c["dns"]
        if p["address"] in dns:
            return ["The object already exists.", ""], 1
        index = int(p.get("index", len(dns) + 1))
        c["dns"] = dns[:index - 1] + [p["address"]] + dns[index - 1:]
        return [""], 0
    return ["The following command was not found: interface ip %s." % " ".join(words + rest)], 1


def ipconfig(args):
    with State() as s:
        if [a.lower() for a in args] == ["/flushdns"]:
            if s["dnscache"] != "running":
                return ["", "Windows IP Configuration", "",
                        "Could not flush the DNS Resolver Cache: Function failed during execution.", ""], 1
            s["dnsFlushes"] += 1
            return ["", "Windows IP Configuration", "", "Successfully flushed the DNS Resolver Cache.", ""], 0
        out = ["", "Windows IP Configuration", ""]
        for c in s["cards"]:
            ip, mask, gw, dns, _ = addresses(c)
            out += ["", "%s adapter %s:" % ("Wireless LAN" if c["wireless"] else "Ethernet", c["name"]), ""]
            if not c["connected"]:
                out.append("   Media State . . . . . . . . . . . : Media disconnected")
            out.append("   Connection-specific DNS Suffix  . : ")
            if c["connected"]:
                out += ["   IPv4 Address. . . . . . . . . . . : %s" % (ip or ""),
                        "   Subnet Mask . . . . . . . . . . . : %s" % (mask or ""),
                        "   Default Gateway . . . . . . . . . : %s" % (gw or "")]
        return out + [""], 0


def net(args):
    words = [a.lower() for a in args]
    if words[1:2] != ["dnscache"] or words[:1] not in (["stop"], ["start"]):
        return ["The syntax of this command is:", "", "NET STOP | START service"], 1
    with State() as s:
        want = "running" if words[0] == "start" else "stopped"
        if s["dnscache"] == want:
            return (["The requested service has already been started.", "", "More help is available by typing NET HELPMSG 2182."]
                    if want == "running" else
                    ["The DNS Client service is not started.", "", "More help is available by typing NET HELPMSG 3521."]), 2
        s["dnscache"] = want
        verb = ("starting", "started") if want == "running" else ("stopping", "stopped")
        return ["The DNS Client service is %s." % verb[0], "The DNS Client service was %s successfully." % verb[1], ""], 0


def control(args):
    with State() as s:
        s["applets"].append(" ".join(args))
    return [], 0


def tracert(args):
    """Windows tracert over Debian's traceroute (or tracepath). This computer's network is the
    loopback one: a target outside 127.0.0.0/8 is never traced, as on a computer without a route."""
    host = args[-1] if args else ""
    target = host
    if not valid_ip(host):
        target = None
        for line in open("/etc/hosts"):
            fields = line.split("#")[0].split()
            if host.lower() in [f.lower() for f in fields[1:]] and valid_ip(fields[0]):
                target = fields[0]
                break
        if target is None:
            return ["Unable to resolve target system name %s." % host], 1
    head = "Tracing route to %s [%s]" % (host, target) if host != target else "Tracing route to %s" % host
    out = ["", head, "over a maximum of 30 hops:", ""]
    if ipaddress.ip_address(target) not in ipaddress.ip_network("127.0.0.0/8"):
        return out + ["  1     General failure.", "", "Trace complete.", ""], 0
    try:
        run = subprocess.run(["traceroute", "-n", "-m", "30", target], capture_output=True, text=True)
    except FileNotFoundError:
        run = subprocess.run(["tracepath", "-n", "-m", "30", target], capture_output=True, text=True)
    for line in run.stdout.splitlines():
        m = re.match(r"\s*(\d+)\??:?\s+(\S+)\s*(.*)", line)
        if m and m.group(2) == "*":
            out.append("%3s     *        *        *     Request timed out." % m.group(1))
        if not m or not valid_ip(m.group(2)):
            continue
        times = ["<1 ms" if float(t) < 1 else "%d ms" % round(float(t)) for t in re.findall(r"([\d.]+)\s*ms", m.group(3))]
        times = (times + ["*"] * 3)[:3]
        out.append("%3s  %s  %s  %s  %s" % (m.group(1), *["%6s" % t for t in times], m.group(2)))
    return out + ["", "Trace complete.", ""], 0


def cmd(args):
    """cmd.exe /c COMMAND: runs the command, finding NAME or NAME.exe on PATH as cmd does."""
    if not args or args[0].lower() != "/c":
        return ["Microsoft Windows [Version 10.0.19045]"], 0
    words = " ".join(args[1:]).split()
    if not words:
        return [], 0
    for name in (words[0], words[0] + ".exe"):
        for d in os.environ.get("PATH", "").split(os.pathsep):
            if os.access(os.path.join(d, name), os.X_OK) and not os.path.isdir(os.path.join(d, name)):
                sys.stdout.flush()
                return None, subprocess.run([os.path.join(d, name)] + words[1:]).returncode
    return ["'%s' is not recognized as an internal or external command," % words[0],
            "operable program or batch file."], 1


def run(tool):
    """Entry point of the tools in stubs/bin: prints the tool's answer and exits with its code."""
    lines, code = tool(sys.argv[1:])
    if lines is not None:
        print("\r\n".join(lines), end="\r\n" if lines else "")
    sys.exit(code)


if __name__ == "__main__":
    verb, names = (sys.argv[1:2] or ["show"])[0], sys.argv[2:]
    if verb == "reset":
        with State() as s:
            s.clear()
            s.update(default())
    elif verb in ("plug", "unplug"):
        with State() as s:
            for n in names:
                c = find(s, n)
                if c is None:
                    sys.exit("no card %s" % n)
                c["connected"] = verb == "plug"
                if c["wireless"]:
                    c["ssid"] = "WELVEBEX" if verb == "plug" else None
    else:
        with State() as s:
            print(json.dumps(s, indent=1))
