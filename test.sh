#!/usr/bin/env bash
# Builds everything and runs every test, under Mono in a virtual display.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
xvfb-run -a dotnet test tests/QUARENOR.MailMigration.Tests
