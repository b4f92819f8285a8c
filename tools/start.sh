#!/bin/bash
# Starts CALLEMEX: a local PostgreSQL on 127.0.0.1:5432 (data in /tmp/callemex_db, made from init.backup the first time)
# when none is running there, then CALLEMEX.exe with its config pointing at 127.0.0.1 and stubs/PostgreSQL/15,
# in the Japanese culture and with the Japanese font stand-in stubs/fonts.conf.
set -e
cd "$(dirname "$0")/.."
[ -f 001_initCALLEMEX/init.backup ] || bash tools/make_init_backup.sh
dotnet build 002_CALLEMEX/CALLEMEX.csproj -nologo -v q >/dev/null
# as initCALLEMEX's server connection setting writes it for 127.0.0.1:5432 and the PostgreSQL folder stubs/PostgreSQL/15
# (the shipped C:\Program Files\PostgreSQL\15\bin\, or PostgreSQL/15/bin/ as initCALLEMEX run from stubs/ writes it)
sed -i -E -e 's|localhost|127.0.0.1|g' -e 's#value="[^"]*PostgreSQL[\\/]15[\\/]bin[\\/]#value="'"$PWD"'/stubs/PostgreSQL/15/bin/#g' 002_CALLEMEX/bin/Debug/net48/CALLEMEX.exe.config
if ! pg_isready -q -h 127.0.0.1 -p 5432; then
    bash tools/db.sh start /tmp/callemex_db 5432
fi
if ! psql -h 127.0.0.1 -p 5432 -U postgres -Atc "select 1 from pg_database where datname = 'CALLEMEX'" postgres | grep -q 1; then
    pg_restore -h 127.0.0.1 -p 5432 -U postgres --create -d postgres 001_initCALLEMEX/init.backup
fi
export FONTCONFIG_FILE="$PWD/stubs/fonts.conf" LANG=ja_JP.UTF-8
cd 002_CALLEMEX/bin/Debug/net48
MONO_IOMAP=all exec mono CALLEMEX.exe
