#!/usr/bin/env bash
# Stand-in server for SQL Server Compact's CALTENIAData.sdf: starts a private PostgreSQL cluster on
# 127.0.0.1, creates the database CALTENIAData once and loads 002's schema into it. A second run is
# harmless. With a command after it, runs that command with PGHOST, PGPORT and PGUSER pointing here.
set -e
here=$(cd "$(dirname "$0")" && pwd)
export PGHOST=127.0.0.1 PGPORT=${PGPORT:-55432} PGUSER=postgres
data=/tmp/caltenia-pg-$PGPORT
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as=()
if [ "$(id -u)" = 0 ]; then as=(runuser -u postgres --); fi
if [ ! -s "$data/PG_VERSION" ]; then
	mkdir -p "$data"
	[ "$(id -u)" = 0 ] && chown postgres "$data"
	"${as[@]}" "$bin/initdb" -D "$data" -U postgres -A trust --no-locale -E UTF8 > /dev/null
fi
if ! "$bin/pg_isready" -q; then
	"${as[@]}" "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
		-o "-c listen_addresses=127.0.0.1 -p $PGPORT -k /tmp" start > /dev/null
fi
if [ -z "$("$bin/psql" -d postgres -tAc "select 1 from pg_database where datname = 'CALTENIAData'")" ]; then
	"$bin/createdb" CALTENIAData
	"$bin/psql" -q -v ON_ERROR_STOP=1 -d CALTENIAData -f "$here/../CALTENIA.DataAccess/CALTENIAData.sql"
fi
if [ $# -gt 0 ]; then exec "$@"; fi
