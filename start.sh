#!/usr/bin/env bash
# Builds the program and its stand-ins and starts them: the unit stand-in on a copy of
# stubs/unit and the SQL Server stand-in on a database file, both kept in $RUN_FOLDER between
# starts, and the update server stand-in on stubs/updates, reached as the program's proxy;
# then the program (it needs an X display: run this under `xvfb-run -a` where there
# is none). The stand-ins end when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
for project in src/UnitTool.csproj stubs/Device/Device.csproj stubs/SqlServer/SqlServer.csproj stubs/UpdateServer/UpdateServer.csproj; do
  dotnet build "$project" -v q -nologo
done
RUN_FOLDER=${RUN_FOLDER:-/tmp/unittool}
mkdir -p "$RUN_FOLDER"
[ -d "$RUN_FOLDER/unit" ] || cp -r stubs/unit "$RUN_FOLDER/unit"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
# The serial device and the database port named in src/App.config.
socat pty,raw,echo=0,link=/tmp/unit-tty EXEC:"mono $PWD/stubs/Device/bin/Debug/net48/Device.exe $RUN_FOLDER/unit" &
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 "$RUN_FOLDER/units.db" src/Schema.sql &
mono stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe 8123 stubs/updates &
while [ ! -e /tmp/unit-tty ]; do sleep 0.1; done
cd src/bin/Debug/net48
http_proxy=http://127.0.0.1:8123 MONO_IOMAP=all mono UnitTool.exe
