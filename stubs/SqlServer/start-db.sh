#!/bin/bash
# Stands in for SQL Server: starts a throw-away PostgreSQL 15 cluster that the SqlServerStandIn
# provider talks to. Usage: start-db.sh [stop]   (port: $PGPORT, default 54320)
# Connection string: Host=127.0.0.1;Port=$PGPORT;Database=share;Username=postgres
set -e
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
root="$(cd "$here/../.." && pwd)"
port="${PGPORT:-54320}"
state="/tmp/share-pg-$port.dir"
bin="${PGBIN:-/usr/lib/postgresql/15/bin}"
[ -x "$bin/pg_ctl" ] || bin="$(dirname "$(command -v pg_ctl)")"
as_pg() { if [ "$(id -u)" = 0 ]; then (cd / && runuser -u postgres -- "$@"); else "$@"; fi; }

stop_db() {
  [ -f "$state" ] || return 0
  local dir; dir="$(cat "$state")"
  if [ -d "$dir/data" ]; then as_pg "$bin/pg_ctl" -D "$dir/data" -m immediate -w stop >/dev/null 2>&1 || true; fi
  rm -rf "$dir" "$state"
}

if [ "$1" = stop ]; then stop_db; exit 0; fi
stop_db
dir="$(mktemp -d /tmp/share-pg.XXXXXX)"
echo "$dir" > "$state"
[ "$(id -u)" = 0 ] && chown postgres: "$dir"
chmod 700 "$dir"
as_pg "$bin/initdb" -D "$dir/data" -U postgres -A trust -E UTF8 --no-locale --no-sync >"$dir/initdb.log" 2>&1 \
  || { cat "$dir/initdb.log" >&2; exit 1; }
as_pg "$bin/pg_ctl" -D "$dir/data" -l "$dir/server.log" -w -t 60 \
  -o "-c listen_addresses=127.0.0.1 -p $port -k $dir -c fsync=off -c datestyle='ISO, MDY'" start >/dev/null \
  || { cat "$dir/server.log" >&2; exit 1; }
export PGOPTIONS='-c client_min_messages=warning'
psql_do() { "$bin/psql" -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$port" -U postgres "$@" >/dev/null </dev/null; }
psql_do -d postgres -c "CREATE DATABASE share" \
  -c "ALTER DATABASE share SET search_path = dbo, public" -c "ALTER DATABASE share SET datestyle = 'ISO, MDY'"
psql_do -d share -f "$here/compat.sql"
if [ -f "$root/src/Database/Share.sql" ]; then psql_do -d share -f "$root/src/Database/Share.sql"; fi
# The head office's database for stubs/HeadOffice: a copy of the branch's, empty of parties.
psql_do -d postgres -c "CREATE DATABASE share_ho TEMPLATE share" \
  -c "ALTER DATABASE share_ho SET search_path = dbo, public" -c "ALTER DATABASE share_ho SET datestyle = 'ISO, MDY'"
