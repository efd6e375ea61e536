#!/usr/bin/env bash
# Builds and starts WiFi Samurai under Mono with its stand-ins, on the X display it is given.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build 002_AlviLinWifiSamurai >/dev/null
export MONO_REGISTRY_PATH=$PWD/stubs/registry
exec mono 002_AlviLinWifiSamurai/bin/Debug/net48/AlviLinWifiSamurai.exe
