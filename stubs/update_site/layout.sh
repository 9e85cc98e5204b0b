#!/bin/bash
# Lays out the root of the update site's stand-in (serve.py ROOT): the site's own files from stubs/update_site/site/,
# and the files the site offers that the program also ships (one copy of each in the repository):
#   soft/downloads/call_loc.sql         <- 002_LiveMUF/app/schema/call_loc.sql  (tables of the full update's call_loc.db3)
#   soft/live_muf_updates/wpx.html      <- 002_LiveMUF/app/mapping/wpxloc.dat   (the DXCC prefix file)
#   soft/live_muf_updates/iota.html     <- 002_LiveMUF/app/mapping/iota.dat     (the IOTA list)
#   soft/live_muf_updates/mems.html     <- 002_LiveMUF/app/mapping/mems.txt     (the radio memories list)
#   soft/downloads/lm_updater.exe       <- bin/lm_updater.exe                   (the built updater, when built)
# usage: layout.sh ROOT        (run from anywhere; ROOT is made if missing)
set -e
here=$(cd "$(dirname "$0")" && pwd)
repo=$(cd "$here/../.." && pwd)
root=$1
mkdir -p "$root"
cp -r "$here/site/." "$root/"
cp "$repo/002_LiveMUF/app/schema/call_loc.sql" "$root/soft/downloads/call_loc.sql"
cp "$repo/002_LiveMUF/app/mapping/wpxloc.dat" "$root/soft/live_muf_updates/wpx.html"
cp "$repo/002_LiveMUF/app/mapping/iota.dat" "$root/soft/live_muf_updates/iota.html"
cp "$repo/002_LiveMUF/app/mapping/mems.txt" "$root/soft/live_muf_updates/mems.html"
if [ -f "$repo/bin/lm_updater.exe" ]; then cp "$repo/bin/lm_updater.exe" "$root/soft/downloads/lm_updater.exe"; fi
