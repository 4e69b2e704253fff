#!/usr/bin/env bash
# Starts brateLix with its stand-ins (stubs/): installs what is missing, builds, starts each
# stand-in on 127.0.0.1, points the program's settings at them, runs the window with stubs/bin
# first on PATH, and stops the stand-ins it started when the window closes.
set -e
cd "$(dirname "$0")"
top=$(pwd)
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v openssl >/dev/null || ! command -v traceroute >/dev/null; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends \
        mono-devel libmono-system-windows-forms4.0-cil xvfb xauth traceroute openssl >/dev/null
fi
export NUGET_CERT_REVOCATION_MODE=offline
dotnet build -nologo -v q 003_brateLix/brateLix.csproj
bin="$top/003_brateLix/bin/Debug/net48"
export STUBS_STATE_DIR=${STUBS_STATE_DIR:-/tmp/bratelix-stubs}
mkdir -p "$STUBS_STATE_DIR"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

# --- stand-ins: each starts here and adds its PID to pids ---
# The account service (My Welvebex): HTTPS SOAP on 127.0.0.1:9000 with a certificate made now;
# its CA is trusted by this run's mono only, through XDG_CONFIG_HOME below.
accounts="$STUBS_STATE_DIR/account-service"
rm -f "$accounts/ready"
python3 stubs/account_service.py "$accounts" &
pids+=($!)
for i in $(seq 100); do [ -e "$accounts/ready" ] && break; sleep 0.1; done

# modem: telnet command line on 127.0.0.1:23, state in $STUBS_STATE_DIR/modem.json
python3 stubs/modem.py >"$STUBS_STATE_DIR/modem.log" 2>&1 &
pids+=($!)

# update and download server: the version file (keep one that is there) and a download file
www="$STUBS_STATE_DIR/www"
mkdir -p "$www"
[ -f "$www/version.txt" ] || echo "25,2.4.0,http://127.0.0.1:8931/setup.exe" > "$www/version.txt"
head -c 8388608 /dev/zero > "$www/download.bin"
python3 -m http.server --bind 127.0.0.1 8931 --directory "$www" >/dev/null 2>&1 & pids+=($!)
cp stubs/bin/updater.exe "$bin/updater.exe"

# Windows' tools (stubs/bin over stubs/wintools.py, nothing to start): a fresh simulated computer,
# and Mono's machine registry (the automatic update policy) beside it instead of /etc/mono
python3 stubs/wintools.py reset
export MONO_REGISTRY_PATH="$STUBS_STATE_DIR/registry"
# As on Windows, the current user's Internet Settings hold ProxyEnable: 0 where there is none,
# one that is there stays (Mono keeps that key under ~/.mono/registry).
inet="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/internet settings"
mkdir -p "$inet"; [ -s "$inet/values.xml" ] || echo '<values/>' > "$inet/values.xml"
grep -q 'name="PROXYENABLE"' "$inet/values.xml" ||
    sed -i 's|<values/>|<values></values>|; s|</values>|<value name="PROXYENABLE" type="int">0</value></values>|' "$inet/values.xml"

# --- settings: point the program at this machine ---
python3 stubs/settings.py "$bin/brateLix.exe.config" \
    rasana=127.0.0.1 welvebex=127.0.0.1 google=127.0.0.1 shatelland=127.0.0.1 welvebexDns1=127.0.0.1 globalDns2=127.0.0.1 \
    updateServerUrl=http://127.0.0.1:8931/version.txt downloadServerUrl=http://127.0.0.1:8931/download.bin \
    requestManager=https://127.0.0.1:9000/Services/requestManager \
    modemIpAddress=127.0.0.1

cd "$bin"
PATH="$top/stubs/bin:$PATH" MONO_IOMAP=all XDG_CONFIG_HOME="$accounts/config" mono brateLix.exe
