#!/bin/bash
# Builds the program and starts it in a working folder (default: ./run) holding the sample
# settings, POS id and menu files; under xvfb-run when there is no display.
set -e
cd "$(dirname "$0")"
WORK="${1:-run}"
dotnet build src/POSRest.csproj -v q -nologo
mkdir -p "$WORK"
# The code names its files by Windows paths under one folder; on Linux these are plain file names.
CONFIG_DIR=$(sed -n 's/.*ConfigDir = "\(.*\)";/\1/p' src/Global.cs | sed 's/\\\\/\\/g')
for f in userConfig.txt POSIDInfo.txt menus.json carriers_info.txt; do
  [ -f "$WORK/$CONFIG_DIR\\$f" ] || cp "data/$f" "$WORK/$CONFIG_DIR\\$f"
done
bash stubs/printers.sh || true
# Serial ports played by socat pseudo-terminals (stubs/serial.sh) need their modem-line ioctls.
export LD_PRELOAD=$(bash stubs/serial.sh lib "$WORK")
EXE="$PWD/src/bin/Debug/net48/POSRest.exe"
cd "$WORK"
if [ -z "$DISPLAY" ]; then exec xvfb-run -a -s "-screen 0 1920x1080x24" mono "$EXE"; fi
exec mono "$EXE"
