#!/usr/bin/env bash
# Builds the library, its stand-ins and the tests, then runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build TELRAVIK.Hardware.slnx -nologo -v q
export MONO_IOMAP=all
cd tests/TELRAVIK.Hardware.Tests/bin/Debug/net48
xvfb-run -a mono TELRAVIK.Hardware.Tests.exe
