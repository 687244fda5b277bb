#!/usr/bin/env bash
# Builds the program and the stand-ins, then runs the program against the stand-in meter.
# Arguments go to the stand-in meter (stubs/meter.py), e.g. --version 1.05 or --code WD.
set -e
root=$(cd "$(dirname "$0")" && pwd)
gcc -shared -fPIC -o "$root/stubs/modemlines.so" "$root/stubs/modemlines.c" -ldl
dotnet build "$root/src/WaterMeter.csproj" -nologo -v q
ini="${XDG_DATA_HOME:-$HOME/.local/share}/Mivelin Optronics/WaterFlowMeterApp/COM_PORT.ini"
if [ ! -f "$ini" ]; then
	mkdir -p "$(dirname "$ini")"
	printf 'MANUAL\nCOM1\n' > "$ini"
fi
cd "$root/src/bin/Debug/net48"
python3 "$root/stubs/meter.py" "$root/stubs/readings.txt" "$@" &
meter=$!
trap 'kill $meter' EXIT
while [ ! -e COM1 ]; do sleep 0.1; done
LD_PRELOAD="$root/stubs/modemlines.so" mono WaterMeter.exe
