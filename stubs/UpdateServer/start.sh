#!/bin/sh
# Starts the WAPRO Update stand-in (not the vendor's code) on 127.0.0.1:443 after setup.sh, in the
# background; data folder as argument (default: tests/J1/data). Prints the server's pid.
DIR=$(cd "$(dirname "$0")" && pwd)
DATA=${1:-$DIR/../../tests/J1/data}
"$DIR/setup.sh"
[ -f "$DIR/bin/Debug/UpdateServer.exe" ] || dotnet build "$DIR/UpdateServer.csproj" >/dev/null
nohup mono "$DIR/bin/Debug/UpdateServer.exe" 443 "$DATA" "$DIR/cert/server.pfx" standin > /tmp/updateserver.log 2>&1 &
echo $!
