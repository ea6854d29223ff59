#!/bin/bash
# Stand-in for the BusinessLink service: builds it if needed and starts it under Mono on 127.0.0.1,<port of Businesslink.conf>.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"; DIR="${BUSINESSLINK_DIR:-/tmp/businesslink-standin}"; mkdir -p "$DIR"
PORT=$(sed -n 's/^port=//p' "$HERE/Businesslink.conf")
if [ -f "$DIR/standin.pid" ] && kill -0 "$(cat "$DIR/standin.pid")" 2>/dev/null; then exit 0; fi
EXE="$HERE/bin/Debug/BusinesslinkStandIn.exe"
[ -f "$EXE" ] || dotnet build "$HERE/BusinesslinkStandIn.csproj" -nologo -v q >/dev/null
nohup mono "$EXE" "$HERE/Businesslink.conf" >"$DIR/standin.log" 2>&1 &
echo $! >"$DIR/standin.pid"
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && { echo "BusinessLink stand-in on 127.0.0.1:$PORT"; exit 0; }; sleep 0.2; done
echo "the stand-in did not start, see $DIR/standin.log" >&2; exit 1
