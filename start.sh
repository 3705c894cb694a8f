#!/usr/bin/env bash
# Builds the program and starts it (needs an X display: run under `xvfb-run -a` when there is none).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/UnitTool.csproj -v q -nologo
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono UnitTool.exe
