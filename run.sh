#!/usr/bin/env bash
# Starts MeldeBex with the stand-ins it needs from stubs/: the website stand-in (yupoo.com and the
# program's own site) on 127.0.0.1:$YUPOO_PORT serving the given folder, and the program with
# http_proxy pointing at it. The Jet stand-in is compiled into the program.
set -e
cd "$(dirname "$0")"
SITE="${1:?usage: ./run.sh <site folder: <user>/<album>/<pictures>, <host>/<path>>}"
PORT="${YUPOO_PORT:-8087}"
dotnet build src/MeldeBex.csproj -nologo -v q
dotnet build stubs/YupooSite/YupooSite.csproj -nologo -v q
mono stubs/YupooSite/bin/Debug/net48/YupooSite.exe "$SITE" "$PORT" &
SITE_PID=$!
trap 'kill $SITE_PID' EXIT
http_proxy="http://127.0.0.1:$PORT" mono src/bin/Debug/net48/MeldeBex.exe
