#!/usr/bin/env python3
"""Stands in for the customer's ADSL modem: its telnet command line (127.0.0.1 port 23), which
brateLix drives through config/TelnetConnection and the five command sets config/ModemTypeA..E
(ZyNOS "wan node"/"rtwlan node"/"sys cwmp" (A), ZyXEL "wan node"/"wcfg"/"wan tr069" (B), the
"config wan interface"/"sh"+"configuration" shell (C), "cwmpcmd set" (D), "wan add"/"wlan
config"/"tr069" (E)). One modem that understands all five, so any model can be chosen in the
window.

"Login:" / "Password:" prompts (a wrong pair is refused), then the prompt "$" ("#" after "sh",
"(config)#" after "configuration"); each command line is echoed, answered from the modem's state
and followed by the prompt. The state (WAN connections, PPP user/password, VPI/VCI, Wi-Fi,
cwmp/ACS, NAT, line, reboots) is written to $STUBS_STATE_DIR/modem.json (default
/tmp/bratelix-stubs) after every command.

  python3 stubs/modem.py [--port 23] [--user admin --password admin] [--line up|down]
                         [--collision-once] [--romreset-no-question] [--drop COMMAND]
--collision-once: the first "wan node save" is refused with a PVC collision.
--romreset-no-question: "sys romreset" restores at once instead of asking "...?".
--drop COMMAND: the session ends without a reply when that command line comes.
As on a command line, an unquoted "wlan config 1 basic ssid" value ends at its first space.
"""
import argparse
import copy
import json
import os
import re
import shlex
import socketserver
import sys
import threading

IAC, DONT, DO, WONT, WILL, SB, SE = 255, 254, 253, 252, 251, 250, 240
ECHO, SGA, NAWS = 1, 3, 31


def factory():
    return {
        "wan_nodes": {},         # A/B: saved "wan node" entries by index
        "active_node": "1",      # A/B: the node the modem uses (last saved)
        "wan_interfaces": {},    # C: "config wan interface" entries by name
        "pvcs": {},              # E: "wan add" connections by "vpi/vci"
        "wifi": {"ssid": "WELVEBEX", "key": "welvebex2014", "channel": 6, "security": "wpapsk"},
        "cwmp": {"active": "0", "acs_url": "", "acs_username": "", "acs_password": "",
                 "cpe_path": "", "cpe_port": 7547, "cpe_username": "", "cpe_password": "",
                 "periodic_enable": "0", "periodic_interval": 0},
    }


class Modem:
    def __init__(self, args):
        self.args = args
        self.lock = threading.Lock()
        self.collision_pending = args.collision_once
        self.state = factory()
        self.state.update(line={"up": args.line == "up", "snr_down": 12.5, "snr_up": 9.0},
                          reboots=0, factory_resets=0)
        self.path = os.path.join(os.environ.get("STUBS_STATE_DIR", "/tmp/bratelix-stubs"), "modem.json")
        os.makedirs(os.path.dirname(self.path), exist_ok=True)
        self.dump()

    def dump(self):
        tmp = self.path + ".tmp"
        with open(tmp, "w") as f:
            json.dump(self.state, f, indent=1, sort_keys=True)
        os.replace(tmp, self.path)

    def reset(self):
        keep = {k: self.state[k] for k in ("line", "reboots", "factory_resets")}
        self.state = factory()
        self.state.update(keep)
        self.state["factory_resets"] += 1
        self.state["reboots"] += 1


def words(text):
    try:
        return shlex.split(text)
    except ValueError:
        return text.split()


class Session(socketserver.BaseRequestHandler):
    """One telnet login. self.reply lines are sent after the echo; self.close ends the session;
    self.ask leaves the reply without a prompt (a question waiting for its answer)."""

    def setup(self):
        self.modem = self.server.modem
        self.st = self.modem.state
        self.buf = b""
        self.level = 0           # 0 top, 1 after "sh", 2 after "configuration"
        self.node = None         # A/B: index of the node being edited, and its copy
        self.edit = None
        self.question = None

    # --- telnet I/O ---
    def send(self, text):
        self.request.sendall(text.encode("utf-8"))

    def readline(self):
        while b"\n" not in self.buf:
            data = self.request.recv(4096)
            if not data:
                return None
            self.buf += self.strip_telnet(data)
        line, self.buf = self.buf.split(b"\n", 1)
        return line.replace(b"\r", b"").replace(b"\0", b"").decode("utf-8", "replace").strip()

    def strip_telnet(self, data):
        out, i = bytearray(), 0
        while i < len(data):
            b = data[i]
            if b == IAC and i + 1 < len(data):
                verb = data[i + 1]
                if verb in (WILL, WONT, DO, DONT):
                    i += 3               # the client's answer to our offers; nothing to do
                    continue
                if verb == SB:
                    end = data.find(bytes([IAC, SE]), i)
                    i = len(data) if end < 0 else end + 2
                    continue
                if verb == IAC:
                    out.append(IAC)
                i += 2
                continue
            out.append(b)
            i += 1
        return bytes(out)

    def prompt(self):
        return ("$", "#", "(config)#")[self.level]

    def handle(self):
        self.request.sendall(bytes([IAC, WILL, ECHO, IAC, WILL, SGA, IAC, DO, NAWS]))
        for _ in range(3):
            self.send("Login: ")
            user = self.readline()
            if user is None:
                return
            self.send(user + "\r\n" + "Password: ")
            password = self.readline()
            if password is None:
                return
            self.send("\r\n")
            if user == self.modem.args.user and password == self.modem.args.password:
                break
            self.send("Login incorrect\r\n")
        else:
            return
        self.send("Welcome to the ADSL modem command line\r\n" + self.prompt())
        while True:
            line = self.readline()
            if line is None:
                return
            print("modem: %s" % line, file=sys.stderr, flush=True)
            if line == self.modem.args.drop:
                return
            self.reply, self.close, self.ask = [], False, None
            with self.modem.lock:
                self.st = self.modem.state
                self.command(line)
                self.modem.dump()
            out = line + "\r\n" + "".join(r + "\r\n" for r in self.reply)
            if self.ask:
                self.send(out + self.ask)
            elif self.close:
                self.send(out)
                return
            else:
                self.send(out + self.prompt())

    # --- commands ---
    def command(self, line):
        if self.question:
            action, self.question = self.question, None
            return action(line)
        if not line:
            return
        for pattern, handler in self.COMMANDS:
            m = re.fullmatch(pattern, line, re.S)
            if m:
                return handler(self, *m.groups())
        self.reply.append("Invalid command: " + line)

    def bad(self, text):
        self.reply.append("error: " + text)

    # ZyNOS "wan node" (A, B): edits a copy of one node, "wan node save" stores it.
    def node_set(self, key, value):
        if self.edit is None:
            self.node = self.st["active_node"]
            self.edit = copy.deepcopy(self.st["wan_nodes"].get(self.node, {}))
        self.edit[key] = value

    def wan_node(self, key, value):
        value = value.strip()
        if key in ("vpi", "vci", "ppp idletime"):
            if not value.isdigit():
                return self.bad("wan node %s needs a number" % key)
            value = int(value)
        elif value == "":
            return self.bad("wan node %s needs a value" % key)
        self.node_set(key.replace("ppp ", "ppp_"), value)

    def wan_node_index(self, index):
        self.node = index
        self.edit = copy.deepcopy(self.st["wan_nodes"].get(index, {}))
        self.reply.append("editing wan node %s" % index)

    def wan_node_save(self):
        if self.edit is None:
            return self.bad("no wan node changed")
        if self.modem.collision_pending:
            self.modem.collision_pending = False
            return self.reply.append("wan node save: PVC collision, node %s not saved" % self.node)
        self.st["wan_nodes"][self.node] = self.edit
        self.st["active_node"] = self.node
        self.edit = copy.deepcopy(self.edit)
        self.reply.append("wan node: save ok")

    def linedata(self, end):
        ln = self.st["line"]
        if not ln["up"]:
            return self.reply.append("adsl modem not up")
        if end == "near":
            self.reply += ["relative capacity occupation: 100%",
                           "noise margin downstream: %.1f db" % ln["snr_down"],
                           "output power upstream: 12.0 dbm", "attenuation downstream: 20.5 db"]
        else:
            self.reply += ["relative capacity occupation: 100%",
                           "noise margin upstream: %.1f db" % ln["snr_up"],
                           "output power downstream: 18.0 dbm", "attenuation upstream: 11.0 db"]

    def reboot(self):
        self.st["reboots"] += 1
        self.reply.append("Rebooting...")
        self.close = True

    def romreset(self):
        if self.modem.args.romreset_no_question:
            return self.restore()
        self.ask = "Do you really want to restore the factory defaults?"
        self.question = lambda answer: self.restore() if answer.lower() in ("y", "yes") \
            else self.reply.append("romreset cancelled")

    def restore(self, text="factory defaults restored, rebooting..."):
        self.modem.reset()
        self.reply.append(text)
        self.close = True

    def wifi(self, key, value):
        value = value.strip()
        if key == "channel":
            if not value.isdigit() or not 1 <= int(value) <= 13:
                return self.bad("channel must be 1-13")
            value = int(value)
        elif key == "security":
            value = {"2": "wpapsk"}.get(value, value)
        elif key == "key" and len(value) < 8:
            return self.bad("key must be at least 8 characters")
        if value == "":
            return self.bad("empty value")
        self.st["wifi"][key] = value

    def quoted(self, value):
        w = words(value)
        return " ".join(w)

    def cwmp(self, key, value):
        value = self.quoted(value)
        if key in ("cpe_port", "periodic_interval"):
            if not value.isdigit():
                return self.bad("%s needs a number" % key)
            value = int(value)
        self.st["cwmp"][key] = value

    # C: "config wan interface" and the "sh" / "configuration" shell.
    def show_wan_interface(self):
        self.reply += ["wan interface table:",
                       "interface vpi/vci encap droute protocol ip address gateway status"]
        for name, i in sorted(self.st["wan_interfaces"].items()):
            status = "up" if i["enabled"] and self.st["line"]["up"] else ("down" if i["enabled"] else "disabled")
            self.reply.append("%s %s/%s %s %s pppoe 0.0.0.0 0.0.0.0 %s" % (
                name, i["vpi"], i["vci"], i["encapsulation"], i["defaultgw"], status))

    def interface_delete(self, name):
        if self.st["wan_interfaces"].pop(name.strip(), None) is None:
            return self.bad("no wan interface %s" % name.strip())
        self.reply.append("interface %s deleted" % name.strip())

    def interface_add(self, rest):
        w = rest.split()
        opts = dict(zip(w[0::2], w[1::2]))
        if len(w) % 2 or not opts.get("vpi", "").isdigit() or not opts.get("vci", "").isdigit():
            return self.bad("usage: config wan interface add pppoe vpi N vci N [option value]...")
        n = 1
        while "pppoe%d" % n in self.st["wan_interfaces"]:
            n += 1
        self.st["wan_interfaces"]["pppoe%d" % n] = {
            "vpi": int(opts["vpi"]), "vci": int(opts["vci"]),
            "encapsulation": opts.get("encapsulation", "llc"), "napt": opts.get("napt", "off"),
            "username": opts.get("username", ""), "password": opts.get("password", ""),
            "connecttype": opts.get("connecttype", "ondemand"), "defaultgw": opts.get("defaultgw", "off"),
            "bridge_setting": opts.get("bridge-setting", "enable"), "enabled": False}
        self.reply.append("interface pppoe%d added" % n)

    def interface_modify(self, name, state):
        i = self.st["wan_interfaces"].get(name)
        if i is None:
            return self.bad("no wan interface %s" % name)
        i["enabled"] = state == "enable"

    def show_wan_adsl(self):
        ln = self.st["line"]
        up = ln["up"]
        self.reply += [
            "Status                     %s" % ("Showtime" if up else "Idle"),
            "Mode                       %s" % ("ADSL2+" if up else "--"),
            "Type                       ANNEX_A",
            "Line Coding                Trellis On",
            "Data Rate Down Stream      %s" % ("16384 kbps" if up else "--"),
            "Data Rate Up Stream        %s" % ("1024 kbps" if up else "--"),
            "Attenuation Down Stream    %s" % ("20.5" if up else "--"),
            "SNR Margin Down Stream     %s" % ("%.1f" % ln["snr_down"] if up else "--"),
            "SNR Margin Up Stream       %s" % ("%.1f" % ln["snr_up"] if up else "--")]

    def level_cmd(self, need, then):
        if self.level != need:
            return self.bad("not available here")
        self.level = then

    def in_config(self, handler, *a):
        if self.level != 2:
            return self.bad("enter \"sh\" and \"configuration\" first")
        handler(*a)

    # E: "wan add" / "wan del" / "wan show".
    def wan_show(self):
        self.reply.append("VCC    Proto  Encap  NAT      Username         Status")
        for pvc, c in sorted(self.st["pvcs"].items()):
            self.reply.append("%-6s PPPoE  %-6s %-8s %-16s %s" % (
                pvc, c["encap"], c["nat"], c["username"], "Up" if self.st["line"]["up"] else "Down"))

    def wan_del(self, vpi, vci):
        if self.st["pvcs"].pop("%s/%s" % (vpi, vci), None) is None:
            return self.bad("PVC %s/%s does not exist" % (vpi, vci))
        self.reply.append("PVC %s/%s deleted" % (vpi, vci))

    def wan_add(self, vpi, vci, rest):
        w = rest.split()
        if not w:
            return self.bad("usage: wan add pppoe VPI VCI ENCAP [nat enable] username U password P dialup MODE")
        encap, opts = w[0], dict(zip(w[1::2], w[2::2]))
        pvc = "%s/%s" % (vpi, vci)
        if pvc in self.st["pvcs"]:
            return self.bad("PVC %s already exists" % pvc)
        if len(w) % 2 == 0 or "username" not in opts or "password" not in opts:
            return self.bad("usage: wan add pppoe VPI VCI ENCAP [nat enable] username U password P dialup MODE")
        self.st["pvcs"][pvc] = {"encap": encap, "nat": opts.get("nat", "disable"),
                                "username": opts["username"], "password": opts["password"],
                                "dialup": opts.get("dialup", "OnDemand")}
        self.reply.append("PVC %s added" % pvc)

    def tr069_config(self, rest):
        w = rest.split()
        if len(w) != 4 or not w[0].isdigit():
            return self.bad("usage: tr069 config INTERVAL URL USERNAME PASSWORD")
        self.st["cwmp"].update(periodic_interval=int(w[0]), acs_url=w[1], acs_username=w[2],
                               acs_password=w[3], active="1", periodic_enable="1")

    def tr069_request(self, user, password):
        self.st["cwmp"].update(cpe_username=user, cpe_password=password)

    def ok(self, *a):
        self.reply.append("ok")

    WAN_NODE_KEYS = "routeip|wanip|nailedup|ppp idletime|encap|mux|default_r|nat|ppp username|ppp password|service|vpi|vci"
    CWMP_A = {"switch": "active", "acsurl": "acs_url", "acsusername": "acs_username",
              "acspassword": "acs_password", "cpepath": "cpe_path", "cpeport": "cpe_port",
              "cpeusername": "cpe_username", "cpepassword": "cpe_password",
              "prdenable": "periodic_enable", "prdinterval": "periodic_interval"}
    CWMP_B = {"active": "active", "acsUrl": "acs_url", "username": "acs_username",
              "password": "acs_password", "reqPath": "cpe_path", "reqpath": "cpe_path",
              "reqport": "cpe_port", "requsername": "cpe_username", "reqpassword": "cpe_password",
              "periodicEnable": "periodic_enable", "informInterval": "periodic_interval"}
    CWMP_C = {"server url": "acs_url", "server username": "acs_username",
              "server passwd": "acs_password", "conreq path": "cpe_path", "conreq port": "cpe_port",
              "conreq username": "cpe_username", "conreq passwd": "cpe_password",
              "inform interval": "periodic_interval"}
    WIFI_A = {"ssid": "ssid", "wpapsk": "key", "channel": "channel", "authmode": "security"}
    WIFI_C = {"ssid": "ssid", "wpapsk": "key", "channel": "channel", "encrypt": "security"}

    COMMANDS = [
        # A, B
        (r"wan node index (\d+)", wan_node_index),
        (r"wan node (%s)(?: (.*))?" % WAN_NODE_KEYS, lambda s, k, v: s.wan_node(k, v or "")),
        (r"wan node save", wan_node_save),
        (r"show wan adsl linedata (near|far)", linedata),
        (r"sys reboot", reboot),
        (r"sys romreset", romreset),
        (r"rtwlan node index (\d+)", lambda s, i: s.reply.append("editing wlan %s" % i)),
        (r"rtwlan node (ssid|wpapsk|channel|authmode) (.*)", lambda s, k, v: s.wifi(s.WIFI_A[k], s.quoted(v))),
        (r"rtwlan node save", ok),
        (r"sys cwmp (\w+) (.*)", lambda s, k, v: s.cwmp(s.CWMP_A[k], v) if k in s.CWMP_A else s.bad("unknown cwmp setting " + k)),
        (r"restoredefault", lambda s: s.restore("restoredefault success")),
        (r"wcfg security 1 mode (\w+)", lambda s, v: s.wifi("security", v)),
        (r"wcfg security 1 passphrase (.*)", lambda s, v: s.wifi("key", v)),
        (r"wcfg (?:security|ssid) 1 save", ok),
        (r"wcfg ssid 1 ssid (.*)", lambda s, v: s.wifi("ssid", s.quoted(v))),
        (r"wan tr069 load", lambda s: s.reply.append("tr069 settings loaded")),
        (r"wan tr069 (\w+)\s+(.*)", lambda s, k, v: s.cwmp(s.CWMP_B[k], v) if k in s.CWMP_B else s.bad("unknown tr069 setting " + k)),
        (r"wan tr069 save", lambda s: s.reply.append("tr069 settings saved")),
        # C
        (r"show wan interface", lambda s: s.show_wan_interface() if s.level == 0 else s.bad("not available here")),
        (r"config wan interface delete (.*)", interface_delete),
        (r"config wan interface add pppoe (.*)", interface_add),
        (r"config wan interface modify (\S+) (enable|disable)", interface_modify),
        (r"config save", lambda s: s.reply.append("configuration saved") if s.level == 0 else s.bad("not available here")),
        (r"config", lambda s: s.reply.append("usage: config save | config wan interface add|delete|modify ...")),
        (r"show wan adsl", show_wan_adsl),
        (r"reboot", reboot),
        (r"sh", lambda s: s.level_cmd(0, 1)),
        (r"configuration", lambda s: s.level_cmd(1, 2)),
        (r"exit", lambda s: s.level_cmd(2, 1)),
        (r"quit", lambda s: s.level_cmd(1, 0)),
        (r"wlan (ssid|wpapsk|channel|encrypt) (.*)", lambda s, k, v: s.in_config(s.wifi, s.WIFI_C[k], s.quoted(v))),
        (r"wlan restart", lambda s: s.in_config(s.reply.append, "wireless restarted")),
        (r"cwmp (enable|disable)", lambda s, v: s.in_config(s.cwmp, "active", "1" if v == "enable" else "0")),
        (r"cwmp inform (enable|disable)", lambda s, v: s.in_config(s.cwmp, "periodic_enable", "1" if v == "enable" else "0")),
        (r"cwmp (server url|server username|server passwd|conreq path|conreq port|conreq username|conreq passwd|inform interval) (.*)",
         lambda s, k, v: s.in_config(s.cwmp, s.CWMP_C[k], v)),
        # D
        (r"cwmpcmd set save", lambda s: s.reply.append("cwmp settings saved")),
        (r"cwmpcmd set (\w+) (.*)", lambda s, k, v: s.cwmp(s.CWMP_B[k], v) if k in s.CWMP_B else s.bad("unknown cwmpcmd setting " + k)),
        # E
        (r"wan show", wan_show),
        (r"wan del PVC:(\d+)/(\d+)", wan_del),
        (r"wan add pppoe (\d+) (\d+) (.*)", wan_add),
        (r"wlan config 1 encryption wpa auto (\w+) psk (\d+) (.*)", lambda s, c, t, k: (s.wifi("key", k), s.wifi("security", "wpa-" + c))),
        (r"wlan config 1 basic channel (.*)", lambda s, v: s.wifi("channel", v)),
        (r"wlan config 1 basic ssid (.*)", lambda s, v: s.wifi("ssid", (words(v) or [""])[0])),
        (r"tr069 request enable username (\S*) password ?(\S*)", tr069_request),
        (r"tr069 config (.*)", tr069_config),
    ]


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    p = argparse.ArgumentParser(description="ADSL modem stand-in (telnet)")
    p.add_argument("--bind", default="127.0.0.1")
    p.add_argument("--port", type=int, default=23)
    p.add_argument("--user", default="admin")
    p.add_argument("--password", default="admin")
    p.add_argument("--line", choices=("up", "down"), default="up")
    p.add_argument("--collision-once", action="store_true")
    p.add_argument("--romreset-no-question", action="store_true")
    p.add_argument("--drop", help="end the session without a reply when this command comes")
    args = p.parse_args()
    server = Server((args.bind, args.port), Session)
    server.modem = Modem(args)
    print("modem stand-in on %s:%d, state in %s" % (args.bind, args.port, server.modem.path),
          file=sys.stderr, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
