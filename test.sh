#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono (needs an X display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q Aggregator.Tests/Aggregator.Tests.csproj
cd Aggregator.Tests/bin/Debug
MONO_IOMAP=all mono Aggregator.Tests.exe --no-progress --output Detailed "$@"
