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

# Windows' tools (stubs/bin over stubs/wintools.py, nothing to start): a fresh simulated computer,
# and Mono's machine registry (the automatic update policy) beside it instead of /etc/mono
python3 stubs/wintools.py reset
export MONO_REGISTRY_PATH="$STUBS_STATE_DIR/registry"

# --- settings: point the program at this machine ---
python3 stubs/settings.py "$bin/brateLix.exe.config" \
    modemIpAddress=[default] \
    welvebexDns1=127.0.0.1 globalDns2=127.0.0.1 google=127.0.0.1 shatelland=127.0.0.1 \
    rasana=127.0.0.1 welvebex=127.0.0.1 updateServerUrl=http://127.0.0.1:8931/version.txt

cd "$bin"
PATH="$top/stubs/bin:$PATH" MONO_IOMAP=all mono brateLix.exe
