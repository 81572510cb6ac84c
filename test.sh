#!/usr/bin/env bash
# Builds everything and runs the tests under Xvfb and Mono. The tests start their own SqlServerStandIn on a free port.
set -e
cd "$(dirname "$0")"
dotnet build ChouJiang.slnx
cd tests/ChouJiang.Tests/bin/Debug/net48
ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$(cd ../../../../.. && pwd)/alsa-null.conf MONO_IOMAP=all \
    xvfb-run -a -s "-screen 0 1280x1024x24" mono ChouJiang.Tests.exe
