#!/usr/bin/env bash
# Builds every project of the solution and runs the tests under Mono; prints the plain
# "N passed, N failed" line at the end.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
  export DISPLAY=:99
fi
# No sound card here: the alerts' sounds go to ALSA's null device.
printf 'pcm.!default { type null }\n' > "${TMPDIR:-/tmp}/mc-alsa-null.conf"
export ALSA_CONFIG_PATH="${TMPDIR:-/tmp}/mc-alsa-null.conf"
# The sign-in stand-in's certificate (tests reach it over TLS), trusted by Mono.
bash stubs/SignIn/trust-cert.sh || exit 1
dotnet build MarketClient.slnx -nologo -v q || exit 1
out=$(dotnet test tests/Tests.csproj --no-build -nologo 2>&1); rc=$?
echo "$out"
# Mono's test host itself has crashed now and then (about one run in ten here) with no test
# failing; that run is repeated once. A failed test is never repeated.
if echo "$out" | grep -q "Test host process crashed" && ! echo "$out" | grep -qE "Failed: +[1-9]"; then
  echo "The test host crashed; the tests run once more."
  out=$(dotnet test tests/Tests.csproj --no-build -nologo 2>&1); rc=$?
  echo "$out"
fi
line=$(echo "$out" | grep -E 'Failed: +[0-9]+, Passed: +[0-9]+' | tail -1)
if [ -n "$line" ]; then
  failed=$(echo "$line" | sed -E 's/.*Failed: +([0-9]+).*/\1/')
  passed=$(echo "$line" | sed -E 's/.*Passed: +([0-9]+).*/\1/')
  echo "$passed passed, $failed failed"
fi
exit $rc
