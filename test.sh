#!/usr/bin/env bash
# Builds the whole solution and runs every test under Xvfb; the tests start the stand-in servers
# they need themselves.
set -e
cd "$(dirname "$0")"
dotnet build baidusearch.slnx -nologo -v q
cd tests/bin/Debug/net48
# The folder c: here stands in for drive C: (mission_send writes c:\json.txt).
mkdir -p c:
MONO_IOMAP=all timeout 1200 xvfb-run -a mono xunit.console.exe tests.dll -noshadow "$@"
