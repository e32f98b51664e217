#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono and xvfb (the README's test command).
set -e
cd "$(dirname "$0")/.."
dotnet build WMS.sln -nologo -v q
bash db/setup.sh wms_test --new
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
cd tests/bin
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll "$@"
