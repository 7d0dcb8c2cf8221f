#!/usr/bin/env bash
# Installs what is missing, builds the stand-ins, the program, its example and its tests, and runs
# the tests under Xvfb against the stand-ins. Ends with "N passed, N failed"; fails if a test does.
set -euo pipefail
cd "$(dirname "$0")"

missing=""
for need in mono:mono-complete cert-sync:ca-certificates-mono xvfb-run:xvfb xauth:xauth openssl:openssl gcc:gcc; do
    command -v "${need%%:*}" >/dev/null || missing="$missing ${need#*:}"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

for stub in user32 ccmapi appreceiver; do
    gcc -shared -fPIC -O2 -Wall -o "stubs/lib$stub.dll.so" "stubs/$stub.c" -lpthread
done
dotnet build examples/UploadLog -nologo -v q
dotnet build tests/PrefUI.Tests -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"

# The upload stand-in; it also gives the run a HOME of its own, so settings start empty.
source stubs/upload-service.sh
trap 'kill $UPLOAD_SERVICE_PID' EXIT
export LD_LIBRARY_PATH="$PWD/stubs"

status=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/PrefUI.Tests/bin/Debug/net48/PrefUI.Tests.dll \
    -noappdomain -parallel none -xml "$HOME/results.xml" || status=$?
python3 - "$HOME/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
skipped = int(a.get("skipped"))
print("%s passed, %s failed" % (a.get("passed"), a.get("failed")) + (", %d skipped" % skipped if skipped else ""))
PY
exit $status
