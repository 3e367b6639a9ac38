#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build DalroTix.sln -nologo -v q || exit 1
export MONO_REGISTRY_PATH="$(mktemp -d)" MONO_IOMAP=all
export LD_LIBRARY_PATH="$PWD/stubs/ASCOM/bin/Debug/net48:${LD_LIBRARY_PATH:-}"
export GeminiDiscoveryAddress=127.0.0.1 GeminiVersionCheckUrl=http://127.0.0.1:9/versions.xml
if [ -z "${DISPLAY:-}" ]; then
  n=90; while [ -e /tmp/.X11-unix/X$n ]; do n=$((n+1)); done
  Xvfb :$n -nolisten tcp >/dev/null 2>&1 & xpid=$!; trap 'kill $xpid' EXIT
  export DISPLAY=:$n; sleep 1
fi
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe"
LD_PRELOAD="$PWD/stubs/GeminiHub/bin/Debug/net48/libptyshim.so" timeout 1800 mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none | tee /tmp/xunit-$$.out
code=${PIPESTATUS[0]}
line=$(grep -E 'Total: [0-9]+' /tmp/xunit-$$.out | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/'); errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
[ -n "$line" ] || { total=0; failed=0; skipped=0; errors=1; }
[ "$code" -eq 0 ] || [ "$failed" -gt 0 ] || errors=$((errors+1))
echo "$((total-failed-skipped)) passed, $((failed+errors)) failed"
[ "$code" -eq 0 ] && [ "$failed" -eq 0 ]
