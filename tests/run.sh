#!/bin/bash
# Runs the tests under Xvfb, each main-window test in its own test process (the program keeps
# state in statics and leaves background work behind its windows), with the serial-port preload
# of stubs/serial.sh.
cd "$(dirname "$0")/.."
# One X server for all of them (back-to-back xvfb-run -a runs can race for a display).
if [ -z "$DISPLAY" ]; then exec xvfb-run -a -s "-screen 0 1920x1080x24" bash tests/run.sh "$@"; fi
export LD_PRELOAD=$(bash stubs/serial.sh lib /tmp)
dotnet build tests/POSRest.Tests -v q -nologo || exit 1
failed=0
run() {
  timeout 300 dotnet test tests/POSRest.Tests --no-build --filter "$1" \
    | grep -E "Passed!|Failed!|Failed |Error Message|Assert|Exception" | sed "s|^|$1: |"
  [ "${PIPESTATUS[0]}" = 0 ] || { echo "FAILED: $1"; failed=1; }
}
run "Window!=Main"
for test in $(grep -A1 'Trait("Window", "Main")' tests/POSRest.Tests/*.cs | sed -n 's/.*public void \([A-Za-z]*\)().*/\1/p'); do
  run "FullyQualifiedName~$test"
done
exit $failed
