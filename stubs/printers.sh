#!/bin/bash
# Printers for this machine: starts CUPS if needed and adds one cups-pdf queue per printer name
# of the sample settings (data/userConfig.txt). Each printed ticket lands as a PDF in ~/PDF.
cd "$(dirname "$0")/.."
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
for p in $(sed -n 's/.*printer name *@ *\([^;]*\);.*/\1/p' data/userConfig.txt | sort -u); do
  lpstat -p "$p" >/dev/null 2>&1 || lpadmin -p "$p" -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
done
