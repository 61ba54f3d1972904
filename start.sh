#!/usr/bin/env bash
# Builds Aggregator and the stand-ins, starts the stand-ins (Skimmer Server on port 7300, the RBN
# server on port 8090, reached through http_proxy), then runs Aggregator from its own folder on
# the user's X display. The stand-ins stop when Aggregator ends.
set -euo pipefail
cd "$(dirname "$0")"
top=$(pwd)
for project in Aggregator/Aggregator.csproj stubs/SkimSrv/SkimSrv.csproj stubs/RbnServer/RbnServer.csproj; do
  dotnet build -nologo -v q "$project" >/dev/null
done
(cd stubs/RbnServer/bin/Debug && exec mono RbnServer.exe) > /tmp/RbnServer.log 2>&1 &
rbn=$!
(cd stubs/SkimSrv/bin/Debug && exec ./SkimSrv.exe) > /tmp/SkimSrv.log 2>&1 &
# Rotation may have restarted the Skimmer programs under their own names.
trap 'kill $rbn 2>/dev/null; pkill -x SkimSrv.exe; pkill -x RttySkimServ.ex; true' EXIT
export http_proxy=http://127.0.0.1:8090 PATH="$top/stubs:$PATH" MONO_IOMAP=all
cd Aggregator/bin/Debug
mono Aggregator.exe
