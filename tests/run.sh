#!/bin/bash
# Builds everything, runs the tests under Mono (on Xvfb when there is no display) and ends with the line
# "N passed, N failed". Each test class runs in its own Mono process under a time limit: when Mono's native
# drawing code crashes or a process hangs, only that class is lost, and it is run again (three tries at most).
# Arguments (e.g. -class NORNEREN.Tests.LoginTests -verbose) are handed to one xunit run instead.
set -o pipefail
cd "$(dirname "$0")/.."
if [ -z "$DISPLAY" ]; then
    # -noreset: Xvfb resets itself as its last client leaves, and a test process that connects then cannot open the display.
    exec xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" bash "$PWD/tests/run.sh" "$@"
fi
# The screens' Windows faces in Liberation Sans, as start.sh draws them (see fonts.conf).
export FONTCONFIG_FILE="$PWD/fonts.conf"
# A native crash ends the process at once instead of waiting on Mono's crash dump.
export MONO_IOMAP=all MONO_DEBUG=no-gdb-backtrace
# In en_GB, as start.sh runs the program.
export LC_ALL=en_GB.UTF-8
dotnet build NORNEREN.sln -nologo -v q -clp:ErrorsOnly || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
dll=tests/NORNEREN.Tests/bin/Debug/net48/NORNEREN.Tests.dll
results=$(mktemp -d)
settings=$(mktemp -d)

xunit() { # name, xunit arguments...
    local name=$1; shift
    for attempt in 1 2 3; do
        rm -f "$results/$name.xml"
        # A settings folder of its own (Mono keeps user.config under XDG_DATA_HOME): nothing that an earlier run,
        # another class or the program saved is read.
        export XDG_CONFIG_HOME="$settings/$name.$attempt/config" XDG_DATA_HOME="$settings/$name.$attempt/data"
        timeout -k 20 ${TEST_CLASS_TIMEOUT:-600} mono --debug "$runner" "$dll" -noshadow -parallel none -xml "$results/$name.xml" "$@"
        local rc=$?
        # A process that could not open the X display failed every test of its class: run it again.
        if [ -s "$results/$name.xml" ]; then
            grep -q "Could not open display" "$results/$name.xml" && [ $attempt -lt 3 ] || return
            echo "$name: the test process could not open the display; running it once more"
            continue
        fi
        echo "$name: the test process ended with code $rc and no results$([ $attempt -lt 3 ] && echo '; running it once more')"
    done
    : > "$results/$name.xml"
}

if [ $# -gt 0 ]; then
    xunit run "$@"
else
    classes=$(grep -rhoE "^    public (sealed )?class \w+Tests\b" tests/NORNEREN.Tests --include=*.cs | sed -E 's/.*class //' | sort -u)
    rest=()
    for class in $classes; do
        echo "== $class"
        xunit "$class" -class "NORNEREN.Tests.$class"
        rest+=(-noclass "NORNEREN.Tests.$class")
    done
    echo "== the tests of any other class"
    xunit zz-rest "${rest[@]}"
fi
python3 - "$results" <<'PY'
import os, sys, xml.etree.ElementTree as ET
passed = failed = 0
for name in sorted(os.listdir(sys.argv[1])):
    path = os.path.join(sys.argv[1], name)
    if os.path.getsize(path) == 0:
        print('FAILED: %s (crashed or hung three times)' % name[:-4])
        failed += 1
        continue
    for a in ET.parse(path).getroot().iter('assembly'):
        passed += int(a.get('passed', '0'))
        failed += int(a.get('failed', '0')) + int(a.get('errors', '0'))
    for test in ET.parse(path).getroot().iter('test'):
        if test.get('result') == 'Fail':
            print('FAILED: %s' % test.get('name'))
print('%d passed, %d failed' % (passed, failed))
sys.exit(1 if failed else 0)
PY
