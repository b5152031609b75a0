#!/bin/sh
# Installs what this Debian machine lacks, builds everything and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xdotool >/dev/null || ! command -v gcc >/dev/null || ! ls /usr/lib/libgdiplus.so* >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-devel xvfb xdotool libgdiplus gcc
fi
dotnet build tests/BrileTor.Tests/BrileTor.Tests.csproj
# A fresh HOME: settings, the emulated registry, the work folder and the upload store start empty.
HOME=$(mktemp -d) MONO_IOMAP=all xvfb-run -a dotnet test tests/BrileTor.Tests/BrileTor.Tests.csproj --no-build
