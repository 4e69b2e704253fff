#!/usr/bin/env python3
"""Stand-in for the provider's account service (AuthCommon.IServices, called by brateLix's
traffic/Interfaces/SoapService.cs): HTTPS SOAP 1.1 with Basic authentication on
https://127.0.0.1:9000/Services/requestManager.

It answers, for the account whose user and password came with the request, the operations the
program calls: Authenticate, GetCustomerSummerizeInfo, GetCustomerBaseInfo, CaclulateUserTrafics,
GetOnlineSession and GetCurrentWelvebexTrayVersion, from the accounts file (stubs/accounts.json
unless --data names another); traffic sum, remaining traffic and usage percent are computed from
the account's credit, added traffic and usage. Each answered call is appended to
$STUBS_STATE_DIR/account-service.log.

    account_service.py DIR [--data FILE] [--port 9000]

makes a new CA and a certificate for CN 127.0.0.1 (no DNS name) in DIR with openssl, puts the CA
in DIR/config/.mono/new-certs/Trust/ (run mono with XDG_CONFIG_HOME=DIR/config to trust it for
that run only; nothing machine-wide changes), writes DIR/ready and serves until killed.
"""
import argparse
import base64
import json
import os
import shutil
import ssl
import subprocess
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

PATH = "/Services/requestManager"
ACTION = "http://tempuri.org/IServices/"
SO_NS = "http://schemas.datacontract.org/2004/07/AuthCommon"
DTO_NS = "http://schemas.datacontract.org/2004/07/AAACommon.Dto"


def make_certificates(folder):
    """A CA and a server certificate signed by it; the CA goes into the Mono trust folder."""
    os.makedirs(folder, exist_ok=True)
    run = lambda *args: subprocess.run(["openssl"] + list(args), cwd=folder, check=True,
                                       stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    run("req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "30", "-subj", "/CN=brateLix stand-in CA",
        "-keyout", "ca.key", "-out", "ca.crt")
    run("req", "-newkey", "rsa:2048", "-nodes", "-subj", "/CN=127.0.0.1", "-keyout", "server.key", "-out", "server.csr")
    with open(os.path.join(folder, "server.ext"), "w") as f:
        f.write("basicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n")
    run("x509", "-req", "-in", "server.csr", "-CA", "ca.crt", "-CAkey", "ca.key", "-CAcreateserial", "-days", "30",
        "-extfile", "server.ext", "-out", "server.crt")
    subject_hash = subprocess.run(["openssl", "x509", "-in", "ca.crt", "-noout", "-subject_hash"], cwd=folder,
                                  check=True, capture_output=True, text=True).stdout.strip()
    trust = os.path.join(folder, "config", ".mono", "new-certs", "Trust")
    shutil.rmtree(trust, ignore_errors=True)
    os.makedirs(trust)
    shutil.copy(os.path.join(folder, "ca.crt"), os.path.join(trust, subject_hash + ".0"))


def traffic(account):
    """TrafficSO of the account, figures in MB."""
    total = account["creditKB"] + account["addedKB"]
    used = account["usageKB"]
    mb = lambda kb: str(kb // 1024)
    return {
        "addedTraffic": mb(account["addedKB"]),
        "firstLogin": account["firstLogin"],
        "hasCurrentConnection": "true" if account.get("onlineSession") else "false",
        "lastLogin": account["lastLogin"],
        "maximumTraffic": mb(account["creditKB"]),
        "remainingTraffic": mb(max(total - used, 0)),
        "trafficSum": mb(total),
        "trafficUsage": mb(used),
        "trafficUsagePercent": str(used * 100 // total if total else 0),
        "trafic": mb(used),
    }


def summary(account):
    """CustomerSummerizeInfoSO of the account, or None when it has no customer record."""
    c = account.get("customer")
    if c is None:
        return None
    names = ("Balance", "CustomerId", "IpAddress", "IsEconomyService", "LastSessionDate", "ServiceName",
             "ServiceRemainingDay", "ServiceState")
    so = {n: c.get(n) for n in names}
    so.update(FullFarsiName=c["FirstName"] + " " + c["LastName"], Username=account["user"],
              CreditKB=account["creditKB"] + account["addedKB"], UsageKB=account["usageKB"])
    return so


def base_info(account):
    """CustomerInfoSO of the account, or None when it has no customer record."""
    c = account.get("customer")
    if c is None:
        return None
    names = ("Balance", "BillingPeriod", "BillingStartDate", "CustomerId", "Email", "FirstName", "LastName",
             "ServiceName", "Tel")
    so = {n: c.get(n) for n in names}
    so.update(FullFarsiName=c["FirstName"] + " " + c["LastName"], Username=account["user"],
              BalanceWithoutComma=c["Balance"].replace(",", ""), isEconomyService=c["IsEconomyService"],
              State=c["ServiceState"])
    return so


def members(values, ns_prefix):
    """Data members in ordinal (DataContractSerializer) order, each in the contract namespace."""
    out = []
    for name in sorted(values):
        value = values[name]
        if value is None:
            out.append('<%s:%s i:nil="true"/>' % (ns_prefix, name))
        else:
            out.append("<%s:%s>%s</%s:%s>" % (ns_prefix, name, escape(str(value)), ns_prefix, name))
    return "".join(out)


def result(op, value, ns=None):
    if value is None:
        body = '<%sResult i:nil="true" xmlns:i="http://www.w3.org/2001/XMLSchema-instance"/>' % op
    elif ns is None:
        body = "<%sResult>%s</%sResult>" % (op, escape(str(value)), op)
    else:
        body = ('<%sResult xmlns:a="%s" xmlns:i="http://www.w3.org/2001/XMLSchema-instance">%s</%sResult>'
                % (op, ns, members(value, "a"), op))
    return ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body>'
            '<%sResponse xmlns="http://tempuri.org/">%s</%sResponse></s:Body></s:Envelope>' % (op, body, op))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    data = None
    log_path = None

    def send(self, code, body, headers=()):
        raw = body.encode("utf-8")
        self.send_response(code)
        for k, v in headers:
            self.send_header(k, v)
        self.send_header("Content-Length", str(len(raw)))
        self.end_headers()
        self.wfile.write(raw)

    def account(self):
        """The account named by a right Basic user and password, or None."""
        auth = self.headers.get("Authorization", "")
        if not auth.startswith("Basic "):
            return None
        try:
            user, password = base64.b64decode(auth[6:]).decode("utf-8").split(":", 1)
        except ValueError:
            return None
        for account in self.data["accounts"]:
            if account["user"] == user and account["password"] == password:
                return account
        return None

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != PATH:
            return self.send(404, "not found")
        account = self.account()
        if account is None:
            return self.send(401, "unauthorized", [("WWW-Authenticate", 'Basic realm="requestManager"')])
        op = self.headers.get("SOAPAction", "").strip('"')[len(ACTION):]
        answers = {
            "Authenticate": lambda: result(op, "true"),
            "GetCustomerSummerizeInfo": lambda: result(op, summary(account), SO_NS),
            "GetCustomerBaseInfo": lambda: result(op, base_info(account), SO_NS),
            "CaclulateUserTrafics": lambda: result(op, traffic(account), SO_NS),
            "GetOnlineSession": lambda: result(op, account.get("onlineSession"), DTO_NS),
            "GetCurrentWelvebexTrayVersion": lambda: result(op, self.data["appVersion"]),
        }
        if op not in answers:
            fault = ('<s:Envelope xmlns:s="http://schemas.xmlsoap.org/soap/envelope/"><s:Body><s:Fault>'
                     '<faultcode>s:Client</faultcode><faultstring>no operation %s</faultstring></s:Fault>'
                     '</s:Body></s:Envelope>' % escape(op))
            return self.send(500, fault, [("Content-Type", "text/xml; charset=utf-8")])
        with open(self.log_path, "a") as log:
            log.write("%s %s\n" % (account["user"], op))
        self.send(200, answers[op](), [("Content-Type", "text/xml; charset=utf-8")])

    def log_message(self, fmt, *args):
        pass


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("dir")
    parser.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "accounts.json"))
    parser.add_argument("--port", type=int, default=9000)
    args = parser.parse_args()
    folder = os.path.abspath(args.dir)
    ready = os.path.join(folder, "ready")
    if os.path.exists(ready):
        os.remove(ready)
    make_certificates(folder)
    with open(args.data, encoding="utf-8") as f:
        Handler.data = json.load(f)
    state = os.environ.get("STUBS_STATE_DIR", "/tmp/bratelix-stubs")
    os.makedirs(state, exist_ok=True)
    Handler.log_path = os.path.join(state, "account-service.log")
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(folder, "server.crt"), os.path.join(folder, "server.key"))
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.daemon_threads = True
    server.socket = context.wrap_socket(server.socket, server_side=True)
    open(ready, "w").close()
    print("account service on https://127.0.0.1:%d%s" % (args.port, PATH), file=sys.stderr, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
