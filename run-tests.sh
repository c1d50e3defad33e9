#!/usr/bin/env bash
# Builds every project in the build and runs all tests (desktop tests under Mono and Xvfb, mobile tests on .NET).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build A.Apps.PortfolioPerformanceCalculator/A.Apps.PortfolioPerformanceCalculator.csproj -nologo -v q
dotnet build tests/Desktop/QualaLin.Tests.Desktop.csproj -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xvfb-run -a mono "$runner" tests/Desktop/bin/Debug/net48/QualaLin.Tests.Desktop.dll
dotnet test tests/Android -nologo -v q
dotnet test tests/Mobile -nologo -v q
