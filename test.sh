#!/usr/bin/env bash
# Builds everything and runs every test, under Mono in a virtual display, with the directory
# stand-in (stubs/ldap: slapd on 127.0.0.1:LDAP_PORT) started for the run.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
export LDAP_PORT="${LDAP_PORT:-3890}" LDAP_ADMIN_PW="${LDAP_ADMIN_PW:-secret}"
stubs/ldap/slapd.sh start
trap 'stubs/ldap/slapd.sh stop' EXIT
xvfb-run -a dotnet test tests/QUARENOR.MailMigration.Tests
