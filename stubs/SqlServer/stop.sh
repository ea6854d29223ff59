#!/bin/bash
# Stand-in for SQL Server: stops the TDS listener and the PostgreSQL cluster start.sh started.
HERE="$(cd "$(dirname "$0")" && pwd)"; DIR="${STANDIN_DIR:-/tmp/sqlserver-standin}"
[ -f "$DIR/standin.pid" ] && kill "$(cat "$DIR/standin.pid")" 2>/dev/null; rm -f "$DIR/standin.pid"
BIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
if [ -f "$DIR/pg/PG_VERSION" ]; then
  if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$BIN/pg_ctl" -D "$DIR/pg" -m fast stop >/dev/null 2>&1; else "$BIN/pg_ctl" -D "$DIR/pg" -m fast stop >/dev/null 2>&1; fi
fi
exit 0
