#!/usr/bin/env bash
# Builds and starts the program under Mono, in a virtual display (xvfb-run) when none is set, with
# the directory stand-in (stubs/ldap: slapd on 127.0.0.1:LDAP_PORT) running while it runs.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
export MONO_IOMAP=all
export LDAP_PORT="${LDAP_PORT:-3890}" LDAP_ADMIN_PW="${LDAP_ADMIN_PW:-secret}"
stubs/ldap/slapd.sh start
trap 'stubs/ldap/slapd.sh stop' EXIT
if [ -n "$DISPLAY" ]; then
  mono src/bin/Debug/net48/QUARENOR.MailMigration.exe
else
  xvfb-run -a mono src/bin/Debug/net48/QUARENOR.MailMigration.exe
fi
