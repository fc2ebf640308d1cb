#!/usr/bin/env bash
# Starts the plug-in in the example host, with the browser sent to the site stand-in.
# Where there is no display: xvfb-run -a ./start.sh
set -e
cd "$(dirname "$0")"
dotnet build -v q -nologo examples/Host/Host.csproj
coproc SITE { exec python3 stubs/site/server.py 0; }
read -r _ _ PORT <&"${SITE[0]}"
trap 'kill $SITE_PID 2>/dev/null' EXIT
export WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS="\"--host-resolver-rules=MAP www.bizdirlib.com:443 127.0.0.1:$PORT\" --ignore-certificate-errors"
mono examples/Host/bin/Debug/net48/Host.exe
