#!/bin/sh
# Installs what this Debian machine lacks, builds everything and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xdotool >/dev/null || ! command -v gcc >/dev/null || ! command -v openssl >/dev/null || ! ls /usr/lib/libgdiplus.so* >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-devel xvfb xdotool libgdiplus gcc openssl
fi
dotnet build tests/BrileTor.Tests/BrileTor.Tests.csproj
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# A fresh HOME: settings, the emulated registry, the work folder and the upload store start empty.
status=0
HOME=$(mktemp -d) MONO_IOMAP=all timeout 1200 xvfb-run -a mono "$runner" bin/BrileTor.Tests.dll -noshadow -verbose > bin/test-output.txt 2>&1 || status=$?
grep -v "^    .*\[STARTING\]" bin/test-output.txt
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' bin/test-output.txt | while read total errors failed; do
    echo "$((total - errors - failed)) passed, $((errors + failed)) failed"
done
exit $status
