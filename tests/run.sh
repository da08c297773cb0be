#!/bin/bash
# Runs the tests under Xvfb, each main-window test in its own test process (the program keeps
# state in statics and leaves background work behind its windows), with the serial-port preload
# of stubs/serial.sh.
cd "$(dirname "$0")/.."
# One X server for all of them, kept from resetting when a test process leaves.
if [ -z "$DISPLAY" ]; then exec xvfb-run -a -s "-screen 0 1920x1080x24 -noreset" bash tests/run.sh "$@"; fi
export LD_PRELOAD=$(bash stubs/serial.sh lib /tmp)
dotnet build tests/POSRest.Tests -v q -nologo || exit 1
failed=0
run() {
  local out=/tmp/posrest-test.log code
  for try in 1 2; do
    timeout 300 dotnet test tests/POSRest.Tests --no-build --filter "$1" > $out 2>&1; code=$?
    # Now and then a test process can't open the X display; that process is run again.
    grep -q "Could not open display" $out && [ $try = 1 ] && sleep 2 || break
  done
  grep -E "Passed!|Failed!|Failed |Error Message|Assert|Exception" $out | sed "s|^|$1: |"
  [ $code = 0 ] || { echo "FAILED: $1"; failed=1; }
}
run "Window!=Main"
for test in $(grep -A1 'Trait("Window", "Main")' tests/POSRest.Tests/*.cs | sed -n 's/.*public void \([A-Za-z]*\)().*/\1/p'); do
  run "FullyQualifiedName~$test"
done
exit $failed
