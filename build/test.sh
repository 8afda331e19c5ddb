#!/usr/bin/env bash
# Builds the whole solution, then runs every xunit test under Mono (as Unity runs this code); then builds the
# guest flavour (-c Guest: RELEASE_GUEST, into bin/Guest and obj/Guest) and runs its tests (GuestTests). Arguments
# (-class X, -method Y) go to the first run; the guest run follows when none are given or they name GuestTests.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Game.sln -nologo -v:q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xunit="${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
trap 'rm -f "$out"' EXIT
mono "$xunit" tests/Assembly-CSharp.Tests/bin/Debug/net48/Assembly-CSharp.Tests.dll -noshadow "$@" | tee "$out" || true
runs=1
if [ $# -eq 0 ] || [[ "$*" == *GuestTests* ]]; then
    dotnet build tests/Assembly-CSharp.Tests/Assembly-CSharp.Tests.csproj -c Guest -nologo -v:q -clp:NoSummary
    mono "$xunit" tests/Assembly-CSharp.Tests/bin/Guest/net48/Assembly-CSharp.Tests.dll -noshadow -class GuestTests | tee -a "$out" || true
    runs=2
fi
# the plain closing line: passed and failed counts from xunit's summaries, both runs summed (a run that ended
# without its summary fails the whole)
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" |
    awk -v runs=$runs '{ p += $1 - $2 - $3 - $4; f += $2 + $3; s += $4 } END { if (NR < runs) f += runs - NR;
        print p " passed, " f " failed, " s " skipped"; exit (f > 0 ? 1 : 0) }'
