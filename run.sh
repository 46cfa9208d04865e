#!/bin/bash
# Builds the program, its tests and the Windows stand-in of stubs/, then starts the program
# ("./run.sh") or runs the tests ("./run.sh test"). Without a DISPLAY it first starts Xvfb with
# openbox as window manager and trayer as tray.
set -e
cd "$(dirname "$0")"
make -s -C stubs
dotnet build -nologo -v q tests/CSHotkey.Tests.csproj
export LD_LIBRARY_PATH="$PWD/stubs${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"

# The tests keep a registry of their own. Every Windows has the Run key; a new Mono registry
# (HKLM under /etc/mono/registry, key folders in lower case) lacks it.
[ "$1" = test ] && export MONO_REGISTRY_PATH="$(mktemp -d)"
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/microsoft/windows/currentversion/run"

if [ -z "$DISPLAY" ]; then
    export DISPLAY=:$((100 + $$ % 100))
    trap 'kill $(jobs -p) 2>/dev/null' EXIT
    Xvfb "$DISPLAY" -screen 0 1280x800x24 -nolisten tcp -noreset >/dev/null 2>&1 &
    until xdotool getdisplaygeometry >/dev/null 2>&1; do sleep 0.2; done
    openbox >/dev/null 2>&1 &
    until xprop -root _NET_SUPPORTING_WM_CHECK | grep -q "window id"; do sleep 0.2; done
    trayer --edge top --align right --widthtype request --height 24 >/dev/null 2>&1 &
    sleep 1
fi

if [ "$1" = test ]; then
    timeout 600 mono tests/bin/Debug/net48/CSHotkey.Tests.exe
else
    mono src/bin/Debug/net48/CSHotkey.exe
fi
