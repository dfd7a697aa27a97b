#!/usr/bin/env bash
# Builds the library, its stand-ins and the tests, then runs the tests under Mono on a virtual display.
# The RS-485 line is a socat pseudo-terminal pair; libptyshim.so lets Mono's SerialPort open its ends.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build TELRAVIK.Hardware.slnx -nologo -v q
export MONO_IOMAP=all
cd tests/TELRAVIK.Hardware.Tests/bin/Debug/net48

line=$(mktemp -d)
socat pty,raw,echo=0,link="$line/rs485" pty,raw,echo=0,link="$line/rs485-module" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null; rm -rf "$line"' EXIT
for _ in $(seq 50); do [ -e "$line/rs485-module" ] && break; sleep 0.1; done
export TELRAVIK_TEST_RS485="$line/rs485" TELRAVIK_TEST_RS485_MODULE="$line/rs485-module"

# Mono's file dialog keeps its last folder under ~/.mono and hangs when that folder is gone, so the tests
# get a home of their own; the time bound ends a run that a dialog left open would otherwise hold.
mkdir "$line/home"
xvfb-run -a env HOME="$line/home" LD_PRELOAD="$PWD/libptyshim.so" timeout 1200 mono TELRAVIK.Hardware.Tests.exe
