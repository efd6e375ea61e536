#!/usr/bin/env bash
# Builds and starts WiFi Samurai under Mono with its stand-ins, on the X display it is given.
# The settings server stand-in (stubs/settings_server.py) runs beside it as its HTTP proxy.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build AlviLinWifiSamurai >/dev/null
coproc SERVER { exec python3 stubs/settings_server.py; }
trap 'kill $SERVER_PID' EXIT
read -r port <&"${SERVER[0]}"
echo "settings server stand-in on 127.0.0.1:$port"
MONO_REGISTRY_PATH=$PWD/stubs/registry http_proxy=http://127.0.0.1:$port \
    mono AlviLinWifiSamurai/bin/Debug/net48/AlviLinWifiSamurai.exe
