#!/usr/bin/env bash
# Builds the whole solution, then runs every xunit test under Mono (as Unity runs this code).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Game.sln -nologo -v:q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
out=$(mktemp)
# the tests start from a fresh install: PlayerPrefs and Patch/ (Application.persistentDataPath) go to a folder of their own
export XDG_CONFIG_HOME=$(mktemp -d)
trap 'rm -rf "$out" "$XDG_CONFIG_HOME"' EXIT
mono "${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/Assembly-CSharp.Tests/bin/Debug/net48/Assembly-CSharp.Tests.dll -noshadow "$@" | tee "$out"
# the plain closing line: passed and failed counts from xunit's summary
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" |
    awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed, " $4 " skipped" }'
