#!/usr/bin/env bash
# Builds the whole solution, then runs every xunit test under Mono (as Unity runs this code).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Game.sln -nologo -v:q -clp:NoSummary
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/Assembly-CSharp.Tests/bin/Debug/net48/Assembly-CSharp.Tests.dll -noshadow "$@"
