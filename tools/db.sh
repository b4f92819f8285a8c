#!/bin/bash
# Throw-away PostgreSQL cluster for tests and the start command.
#   tools/db.sh start DIR PORT   create the cluster in DIR if it is new, start it on 127.0.0.1:PORT (trust auth)
#   tools/db.sh stop DIR
set -e
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
case "$1" in
start)
    mkdir -p "$2"; [ "$(id -u)" = 0 ] && chown postgres "$2"
    [ -f "$2/PG_VERSION" ] || as_pg "$PGBIN/initdb" -D "$2" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
    as_pg "$PGBIN/pg_ctl" -D "$2" -l "$2/log" -w -o "-c listen_addresses=127.0.0.1 -p $3 -k /tmp" start >/dev/null ;;
stop)
    as_pg "$PGBIN/pg_ctl" -D "$2" -w -m fast stop >/dev/null ;;
esac
