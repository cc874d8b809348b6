#!/bin/bash
# Builds everything, runs the tests under Mono (on Xvfb when there is no display)
# and ends with the line "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")/.."
# The screens' Windows faces in Liberation Sans, as start.sh draws them (see fonts.conf).
export FONTCONFIG_FILE="$PWD/fonts.conf"
dotnet build NORNEREN.sln -nologo -v q -clp:ErrorsOnly || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=$(mktemp -d)
run=(mono --debug "$runner" tests/NORNEREN.Tests/bin/Debug/net48/NORNEREN.Tests.dll -noshadow -parallel none -xml "$results/results.xml" "$@")
[ -z "$DISPLAY" ] && run=(xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}")
MONO_IOMAP=all "${run[@]}"
python3 - "$results/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print('%s passed, %s failed' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors', '0'))))
sys.exit(1 if int(a.get('failed')) or int(a.get('errors', '0')) else 0)
PY
