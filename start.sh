#!/usr/bin/env bash
# Starts one program of the suite with the stand-ins it needs, all on 127.0.0.1:
#   ./start.sh server [/register|/unregister]   the driver's local server (no argument: serve)
#   ./start.sh client [command ...]             the ASCOM driver client example (commands from args or stdin)
#   ./start.sh commander firmware|tempcomp      Gemini Commander
set -u
cd "$(dirname "$0")"
root=$PWD; out=bin/Debug/net48
[ -f tests/$out/Tests.dll ] || dotnet build DalroTix.sln -nologo -v q >&2 || exit 1
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-/tmp/dalrotix-registry}" MONO_IOMAP=all
export LD_LIBRARY_PATH="$root/stubs/ASCOM/$out:${LD_LIBRARY_PATH:-}"
export LD_PRELOAD="$root/stubs/GeminiHub/$out/libptyshim.so"
export GeminiDiscoveryAddress=127.0.0.1 GeminiIntegrationTestEndpoint="${GeminiIntegrationTestEndpoint:-127.0.0.1:9760}"
pids=(); trap 'kill ${pids[@]+"${pids[@]}"} 2>/dev/null' EXIT
listening() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
if [ -z "${DISPLAY:-}" ]; then
  n=90; while [ -e /tmp/.X11-unix/X$n ]; do n=$((n+1)); done
  Xvfb :$n -nolisten tcp >/dev/null 2>&1 & pids+=($!); export DISPLAY=:$n; sleep 1
fi
if ! listening 9760; then mono stubs/GeminiHub/$out/GeminiHub.exe 9760 >/tmp/gemini-hub.log 2>&1 & pids+=($!); sleep 2; fi
if [ ! -e /tmp/gemini-tty ]; then socat pty,link=/tmp/gemini-tty,raw,echo=0 tcp:127.0.0.1:9760 & pids+=($!); sleep 1; fi
server=ASCOM.DalroTix/$out/ASCOM.DalroTix.exe
case "${1:-}" in
  server) shift; mono $server "$@" ;;
  client) shift; mono $server /register && mono examples/DriverClient/$out/DriverClient.exe "$@" ;;
  commander) shift
    if ! listening 8000; then (cd stubs/firmware && exec python3 -m http.server --bind 127.0.0.1 8000 >/tmp/firmware-web.log 2>&1) & pids+=($!); sleep 1; fi
    export GeminiVersionCheckUrl=http://127.0.0.1:8000/versions.xml
    mono $server /register && mono GeminiCommander/$out/GeminiCommander.exe "$@" ;;
  *) sed -n 2,5p "$0"; exit 2 ;;
esac
