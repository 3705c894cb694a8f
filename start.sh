#!/usr/bin/env bash
# Builds the program and its stand-ins, starts the unit stand-in on a copy of stubs/unit
# (kept in $UNIT_FOLDER between starts), then the program (it needs an X display: run this
# under `xvfb-run -a` where there is none). The stand-ins end when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
for project in src/UnitTool.csproj stubs/Device/Device.csproj; do
  dotnet build "$project" -v q -nologo
done
UNIT_FOLDER=${UNIT_FOLDER:-/tmp/unittool-unit}
[ -d "$UNIT_FOLDER" ] || cp -r stubs/unit "$UNIT_FOLDER"
# The serial device named in src/App.config.
socat pty,raw,echo=0,link=/tmp/unit-tty EXEC:"mono $PWD/stubs/Device/bin/Debug/net48/Device.exe $UNIT_FOLDER" &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
while [ ! -e /tmp/unit-tty ]; do sleep 0.1; done
cd src/bin/Debug/net48
MONO_IOMAP=all mono UnitTool.exe
