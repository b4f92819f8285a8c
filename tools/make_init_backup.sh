#!/bin/bash
# Builds 001_initCALLEMEX/init.backup (pg_restore custom format of database CALLEMEX) from the project's own files:
# 002_CALLEMEX/ddl/CALLEMEX_base.sql, then every ddl/Ver*.sql in the order initCALLEMEX's FormMain applies them.
set -e
cd "$(dirname "$0")/.."
DDL=002_CALLEMEX/ddl
DIR=$(mktemp -d /tmp/callemex_pg.XXXX); chmod 755 "$DIR"; PORT=$(python3 -c "import socket; s=socket.socket(); s.bind(('127.0.0.1', 0)); print(s.getsockname()[1])")
tools/db.sh start "$DIR/data" $PORT
trap 'tools/db.sh stop "$DIR/data"; rm -rf "$DIR"' EXIT
PSQL="psql -q -X -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $PORT -U postgres"
$PSQL -d postgres -c 'create database "CALLEMEX"'
$PSQL -d CALLEMEX -f $DDL/CALLEMEX_base.sql >/dev/null
for f in $(grep -oE 'Ver[0-9]+_[A-Za-z0-9_]+\.sql' 001_initCALLEMEX/src/FormMain.cs | awk '!seen[$0]++'); do
    if [ -f "$DDL/$f" ]; then $PSQL -d CALLEMEX -f "$DDL/$f" >/dev/null; fi
done
pg_dump -h 127.0.0.1 -p $PORT -U postgres -Fc -C -f 001_initCALLEMEX/init.backup CALLEMEX
echo "init.backup written"
