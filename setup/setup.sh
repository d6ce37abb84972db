#!/bin/bash
# Lays out the application data that the installer lays out on Windows: the folders under
# CommonApplicationData (/usr/share under Mono), SignatureParam.xml, the sample document and the
# Version and Copyright values under HKLM\Software\pDoc Annotator Duo, and the default storage folder
# (Personal, i.e. $HOME under Mono) of the user who runs it. Safe to run again.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
data="/usr/share/pDoc Annotator Duo"
mkdir -p "$data/Documents" "$data/Monitor" "$data/Standard Forms" "$data/Idle Display/Images/GV10L" "$data/Idle Display/Video"
mkdir -p "$HOME/pDoc Annotator Duo"
# GV10L: the slideshow folder of the stand-in pen display "GemView 10" (model 10) on a landscape screen.
cp -n "$here/Idle Image.png" "$data/Idle Display/Images/GV10L/"
cp -n "$here/pDoc Annotator Duo Sample Document.pdf" "$data/Standard Forms/"
cp -n "$here/SignatureParam.xml" "$data/"
csharp -e 'var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\pDoc Annotator Duo"); key.SetValue("Version", "1.0.0"); key.SetValue("Copyright", "Copyright (C) 2026"); key.Close();'
