#!/usr/bin/env bash
# Builds Aggregator if needed and runs it from its own folder on the user's X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q 002_Aggregator/Aggregator.csproj
cd 002_Aggregator/bin/Debug
MONO_IOMAP=all exec mono Aggregator.exe
