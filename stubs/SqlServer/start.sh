#!/bin/bash
# Stand-in for SQL Server: starts PostgreSQL (a private cluster under $STANDIN_DIR), creates the login from
# SqlServerStandIn.conf, loads stubs/SqlServer/standin.sql and every NNN_*/sql/*.sql, then starts the TDS
# listener on 127.0.0.1,<port>. Safe to run again: what runs already is left running; --fresh starts from empty data.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"; ROOT="$(cd "$HERE/../.." && pwd)"
CONF="${STANDIN_CONF:-$HERE/SqlServerStandIn.conf}"
DIR="${STANDIN_DIR:-/tmp/sqlserver-standin}"
if [ "$1" = "--fresh" ]; then "$HERE/stop.sh"; rm -rf "$DIR"; fi # drop the data and load the sql files anew
conf() { sed -n "s/^$1=//p" "$CONF" | head -1; }
PORT=$(conf port); PGCONN=$(conf postgres); LOGIN=$(conf login); PASSWORD=$(conf password)
PGPORT=$(echo "$PGCONN" | sed -n 's/.*Port=\([0-9]*\).*/\1/p'); PGDB=$(echo "$PGCONN" | sed -n 's/.*Database=\([^;]*\).*/\1/p')
BIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
[ -x "$BIN/pg_ctl" ] || { echo "PostgreSQL is not installed (apt-get install -y postgresql)" >&2; exit 1; }
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
mkdir -p "$DIR"; [ "$(id -u)" = 0 ] && chown postgres "$DIR"
if [ ! -f "$DIR/pg/PG_VERSION" ]; then
  as_pg "$BIN/initdb" -D "$DIR/pg" -U postgres -E UTF8 --no-locale --auth-local=trust --auth-host=scram-sha-256 >"$DIR/initdb.log"
fi
if ! as_pg "$BIN/pg_ctl" -D "$DIR/pg" status >/dev/null 2>&1; then
  as_pg "$BIN/pg_ctl" -D "$DIR/pg" -l "$DIR/pg.log" -w -o "-p $PGPORT -k $DIR -c listen_addresses=127.0.0.1" start >/dev/null
fi
export PGOPTIONS="--client-min-messages=warning"
PSQL="$BIN/psql -v ON_ERROR_STOP=1 -q -h $DIR -p $PGPORT"
as_pg $PSQL -U postgres -d postgres -c "do \$\$begin if not exists (select 1 from pg_roles where rolname = '$LOGIN') then create role \"$LOGIN\" login; end if; end\$\$; alter role \"$LOGIN\" password '$PASSWORD';"
as_pg $PSQL -U postgres -d postgres -tc "select 1 from pg_database where datname = '$PGDB'" | grep -q 1 || as_pg $PSQL -U postgres -d postgres -c "create database \"$PGDB\" owner \"$LOGIN\""
as_pg $PSQL -U postgres -d "$PGDB" -f "$HERE/standin.sql"
for f in $(ls "$ROOT"/[0-9][0-9][0-9]_*/sql/*.sql "$ROOT"/Businesslink/sql/*.sql 2>/dev/null | LC_ALL=C sort); do
  as_pg $PSQL -U "$LOGIN" -d "$PGDB" -f "$f"
done
if [ -f "$DIR/standin.pid" ] && kill -0 "$(cat "$DIR/standin.pid")" 2>/dev/null; then exit 0; fi
DLL="$HERE/bin/Debug/SqlServerStandIn.dll"
[ -f "$DLL" ] || dotnet build "$HERE/SqlServerStandIn.csproj" -nologo -v q >/dev/null
nohup dotnet "$DLL" "$CONF" >"$DIR/standin.log" 2>&1 &
echo $! >"$DIR/standin.pid"
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && { echo "SQL Server stand-in on 127.0.0.1,$PORT"; exit 0; }; sleep 0.2; done
echo "the stand-in did not start, see $DIR/standin.log" >&2; exit 1
