#!/bin/bash
# Builds everything (init.backup, initCALLEMEX, CALLEMEX, tests) and runs the tests under Xvfb.
# Prints "N passed, N failed" and exits non-zero when a test failed.
set -e
cd "$(dirname "$0")/.."
bash tools/make_init_backup.sh
dotnet build tests/Tests.csproj -nologo -v q
XUNIT=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472)/xunit.console.exe
cd tests/bin/Debug/net48
rm -f result.xml
MONO_IOMAP=all xvfb-run -a mono "$XUNIT" Tests.dll -parallel none -xml result.xml > test.log 2>&1 || true
# Mono has been seen to abort natively ("double free or corruption") before any result is written: run once more then
[ -f result.xml ] || MONO_IOMAP=all xvfb-run -a mono "$XUNIT" Tests.dll -parallel none -xml result.xml > test.log 2>&1 || true
grep -E "^\s+(Tests\.|Assert|Expected|Actual|System\.)|\[FAIL\]|Errors:" test.log || true
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse("result.xml").getroot().find("assembly")
    p, f = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors") or 0)
except Exception as e:
    print("no test result:", e); print("0 passed, 1 failed"); sys.exit(1)
print(f"{p} passed, {f} failed")
sys.exit(1 if f or p == 0 else 0)
PY
