#!/usr/bin/env bash
# Starts the detector stand-in (a device, not rebuilt here): socat makes a pseudo-terminal pair,
# Detector.exe answers Modbus RTU on one end, the configurator opens the other as a serial port.
# Usage: stubs/Detector/start.sh [port] [seed] [archive] [firmware output] [log]
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-/dev/ttyUSB9}
seed=${2:-$here/seed.txt}
archive=${3:-$here/archive.bin}
firmware=${4:-/tmp/detector-firmware.bin}
log=${5:-/tmp/detector.log}
device=/tmp/detector-$(basename "$port")

dotnet build "$here/Detector.csproj" -nologo -v q >/dev/null
socat pty,raw,echo=0,link="$device" pty,raw,echo=0,link="$port" &
socat_pid=$!
for _ in $(seq 50); do [ -e "$device" ] && [ -e "$port" ] && break; sleep 0.1; done
mono "$here/bin/Debug/net48/Detector.exe" "$device" "$seed" "$archive" "$firmware" >"$log" 2>&1 &
detector_pid=$!
echo "port: $port"
echo "log: $log"
echo "stop: kill $detector_pid $socat_pid"
