#!/usr/bin/env bash
# Builds the solution and runs every tests/*.Tests project under Mono with xunit.console.
# Prints "N passed, N failed" and exits non-zero on a failed build or test.
set -eu
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
bash scripts/mariadb.sh
dotnet build SecondOpinion.sln -nologo -v q
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
out=$(mktemp -d)
rc=0
for dll in tests/*.Tests/bin/Debug/*.Tests.dll; do
  xml="$out/$(basename "$dll").xml"
  # Mono 6.8 now and then aborts in its runtime (SIGABRT), or hangs as the runner unloads the tests'
  # AppDomain, before any result is written: the assembly is run again then (a run is stopped after
  # 20 minutes), four times at most. Failed tests write their results and are not rerun.
  for try in 1 2 3 4 5; do
    if timeout -k 30 1200 mono "$runner" "$dll" -noshadow -parallel none -xml "$xml"; then break; fi
    if [ -s "$xml" ] || [ $try = 5 ]; then rc=1; break; fi
    echo "The runner stopped without results; running $(basename "$dll") again."
  done
done
python3 - "$out" <<'PY'
import sys, glob, xml.etree.ElementTree as ET
p = f = 0
for x in glob.glob(sys.argv[1] + "/*.xml"):
    for a in ET.parse(x).getroot().iter("assembly"):
        p += int(a.get("passed", 0)); f += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{p} passed, {f} failed")
PY
exit $rc
