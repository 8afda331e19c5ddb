#!/usr/bin/env bash
# Builds the whole solution, then runs every xunit test under Mono (as Unity runs this code); then builds the
# guest flavour (-c Guest: RELEASE_GUEST, into bin/Guest and obj/Guest) and runs its tests (GuestTests). Arguments
# (-class X, -method Y) go to the first run; the guest run follows when none are given, and runs alone when they
# name GuestTests.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Game.sln -nologo -v:q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
out=$(mktemp)
# the tests start from a fresh install: PlayerPrefs and Patch/ (Application.persistentDataPath) go to a folder of their own
export XDG_CONFIG_HOME=$(mktemp -d)
trap 'rm -rf "$out" "$XDG_CONFIG_HOME"' EXIT
# the runner plays the game as Unity and the Host do (examples/Host/App.config): an exception left on a background
# thread is printed and the run goes on, where Mono's own policy would end the whole run. It runs the tests in its own
# app domain (-appdomains denied), from the tests' folder (the domain's base, as the test domain's was): Mono's unload
# of a test domain aborts the threads still blocked in a socket read and has crashed there (SIGSEGV after the last test)
runner="${packages%/}"/xunit.runner.console/2.9.3/tools/net48
run() {
    local bin=$1
    shift
    cp -f "$runner"/* "$bin"
    sed -i 's#<runtime>#<runtime><legacyUnhandledExceptionPolicy enabled="1" />#' "$bin/xunit.console.exe.config"
    mono "$bin/xunit.console.exe" "$bin/Assembly-CSharp.Tests.dll" -noshadow -appdomains denied "$@" | tee -a "$out" || true
}
runs=0
if [[ "$*" != *GuestTests* ]]; then
    run tests/Assembly-CSharp.Tests/bin/Debug/net48 "$@"
    runs=1
fi
if [ $# -eq 0 ] || [[ "$*" == *GuestTests* ]]; then
    dotnet build tests/Assembly-CSharp.Tests/Assembly-CSharp.Tests.csproj -c Guest -nologo -v:q -clp:NoSummary
    [ $# -gt 0 ] || set -- -class GuestTests
    run tests/Assembly-CSharp.Tests/bin/Guest/net48 "$@"
    runs=$((runs + 1))
fi
# the plain closing line: passed and failed counts from xunit's summaries, both runs summed (a run that ended
# without its summary fails the whole)
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" |
    awk -v runs=$runs '{ passed += $1 - $2 - $3 - $4; failed += $2 + $3; skipped += $4 }
    END { if (NR < runs) failed += runs - NR
          print passed + 0 " passed, " failed + 0 " failed, " skipped + 0 " skipped"; exit (failed > 0 ? 1 : 0) }'
