#!/bin/bash
# Serial devices for this machine (socat pseudo-terminals; the settings name the port):
#   serial.sh drawer PORT FILE            a cash drawer: every byte sent to PORT is appended to FILE
#   serial.sh modem PORT NAME NUMBER      a caller-ID modem: answers AT commands with OK and, once
#                                         caller ID is switched on (AT+VCID=1), reports one call
#                                         (DATE, TIME, NMBR and, when NAME is not empty, NAME lines)
#   serial.sh lib DIR                     builds DIR/ptysignals.so (stubs/ptysignals.c), to preload
#                                         into the program, and prints its path
# Each device runs until stopped; PORT is a symlink to the pseudo-terminal.
case "$1" in
  lib) gcc -shared -fPIC -o "$2/ptysignals.so" "$(dirname "$0")/ptysignals.c" -ldl && echo "$(cd "$2" && pwd)/ptysignals.so" ;;
  drawer) exec socat -u pty,link="$2",raw,echo=0 OPEN:"$3",creat,append ;;
  modem) export CALLER_NAME="$3" CALLER_NUMBER="$4"
         exec socat pty,link="$2",raw,echo=0,crnl SYSTEM:"bash $0 answer" ;;
  answer)
    while read -r line; do
      echo "OK"
      if [[ "$line" == *VCID=1* ]]; then
        sleep 1
        printf 'RING\nDATE = %s\nTIME = %s\nNMBR = %s\n' "$(date +%m%d)" "$(date +%H%M)" "$CALLER_NUMBER"
        [ -n "$CALLER_NAME" ] && echo "NAME = $CALLER_NAME"
      fi
    done ;;
esac
