#!/usr/bin/env bash
# Builds the whole solution and runs every test under Xvfb; the tests start the stand-in servers
# they need themselves.
set -e
cd "$(dirname "$0")"
dotnet build baidusearch.slnx -nologo -v q
cd tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe tests.dll -noshadow "$@"
