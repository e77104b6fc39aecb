#!/usr/bin/env bash
# Builds everything and runs the tests under Mono without a screen; fails when a test fails.
# The xunit results are written to tests/results/results.xml.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/fonts/install-fonts.sh
dotnet build tests/GalraBex.Tests -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mkdir -p tests/results
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/GalraBex.Tests/bin/Debug/net48/GalraBex.Tests.dll -noshadow -xml tests/results/results.xml "$@"
