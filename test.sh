#!/usr/bin/env bash
# Builds every part in Suite.sln, starts the stand-ins the tests use (needs root for the hosts file), and runs the tests under Mono (in Xvfb for WinForms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Suite.sln -nologo -v q -clp:ErrorsOnly
trap 'bash stubs/SqlServer/stop.sh; bash stubs/Businesslink/stop.sh; true' EXIT
bash stubs/SqlServer/start.sh     # SQL Server stand-in (PostgreSQL behind it), loads every part's sql/ files
bash stubs/Businesslink/start.sh  # BusinessLink cloud stand-in
sh stubs/UpdateServer/setup.sh    # hosts and local certificate for the update-service stand-in the J1 tests start (root)
# Mono's file dialogs remember their last folder in ~/.mono/mwf_config; once that folder is gone (an earlier clone)
# they fall back to ~/Desktop and, where it does not exist either, stop on a message box: the tests start without it.
rm -f "$HOME/.mono/mwf_config"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
status=0
# Mono can hang unloading the tests' AppDomain after the last test (its timer thread aborted in the middle of a sort):
# a runner still there a minute after "Finished:" is stopped, and the counts come from the lines -verbose gives each test.
( while ! grep -q "^  Finished:" "$log"; do sleep 5; done; sleep 60; pkill -KILL -f "^mono $runner" ) >/dev/null 2>&1 &
watchdog=$!
xvfb-run -a mono "$runner" tests/bin/Debug/Tests.dll -noshadow -parallel none -verbose 2>&1 | tee "$log" || status=$?
kill $watchdog 2>/dev/null || true
# xunit's summary as the plain closing line: "N passed, N failed, N skipped".
if grep -q "Total: " "$log"; then
  sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
    while read -r total errors failed skipped; do echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; done
elif grep -q "^  Finished:" "$log"; then
  finished=$(grep -c '\[FINISHED\]' "$log" || true); failed=$(grep -c '\[FAIL\]' "$log" || true); skipped=$(grep -c '\[SKIP\]' "$log" || true)
  echo "tests: $((finished - failed - skipped)) passed, $failed failed, $skipped skipped"
  [ "$failed" -gt 0 ] || status=0
fi
exit $status
