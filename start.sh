#!/usr/bin/env bash
# Builds and starts the program under Mono, in a virtual display (xvfb-run) when none is set.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
  exec mono src/bin/Debug/net48/QUARENOR.MailMigration.exe
else
  exec xvfb-run -a mono src/bin/Debug/net48/QUARENOR.MailMigration.exe
fi
