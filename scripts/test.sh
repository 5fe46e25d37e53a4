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
  if ! mono "$runner" "$dll" -noshadow -parallel none -xml "$xml"; then
    # Mono 6.8 now and then aborts in its runtime (SIGABRT) before any result is written: one more
    # run then. Failed tests write their results and are not run again.
    if [ -s "$xml" ]; then rc=1
    else echo "The runner stopped without results; running $(basename "$dll") once more."
      mono "$runner" "$dll" -noshadow -parallel none -xml "$xml" || rc=1
    fi
  fi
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
