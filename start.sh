#!/bin/sh
# Builds the Serial Graph Tool and starts it under Mono with the stand-ins from stubs/: the
# registry entry of an attached FTDI cable, and the scope device as a pseudo-terminal at
# /dev/ttyUSB0 (made by socat, opened through the modem-line preload library).
set -e
cd "$(dirname "$0")"
dotnet build BelmeZo/BelmeZo.csproj
gcc -shared -fPIC -o BelmeZo/bin/modemlines.so stubs/device/modemlines.c -ldl
socat pty,raw,echo=0,link=/dev/ttyUSB0 pty,raw,echo=0 &
DEVICE=$!
trap 'kill $DEVICE' EXIT
while [ ! -e /dev/ttyUSB0 ]; do sleep 0.1; done
MONO_REGISTRY_PATH="$PWD/stubs/registry" LD_PRELOAD="$PWD/BelmeZo/bin/modemlines.so" \
    mono BelmeZo/bin/Debug/net48/BelmeZo.exe
