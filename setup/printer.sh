#!/bin/sh
# Printer stand-in: no printer exists here, so a CUPS queue "PDF" (printer-driver-cups-pdf) is made
# the default printer. What the programs print lands as PDF files in cups-pdf's Out folder
# (/etc/cups/cups-pdf.conf: ${HOME}/PDF of the user who prints, /root/PDF for root).
# Needs: apt-get install cups printer-driver-cups-pdf. Safe to run again.
set -e
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd
    for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
lpadmin -d PDF
lpstat -d
