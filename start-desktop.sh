#!/usr/bin/env bash
# Starts the desktop program (Portfolio Performance Calculator) from its build output, under Mono on
# a virtual X display. MONO_IOMAP=all lets the program's Data\... paths with backslashes work.
# Arguments are passed on to the program (for example app=<application id>).
set -euo pipefail
cd "$(dirname "$0")"
exe=A.Apps.PortfolioPerformanceCalculator/bin/Debug/net48/A.Apps.PortfolioPerformanceCalculator.exe
[ -f "$exe" ] || dotnet build A.Apps.PortfolioPerformanceCalculator/A.Apps.PortfolioPerformanceCalculator.csproj -nologo -v q
export MONO_IOMAP=all
# Typing into grid cells of a dialog needs a window manager on the display (openbox, where installed).
if command -v openbox >/dev/null; then
  exec xvfb-run -a sh -c 'openbox & exec mono "$0" "$@"' "$exe" "$@"
fi
exec xvfb-run -a mono "$exe" "$@"
