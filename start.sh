#!/usr/bin/env bash
# Starts the SqlServerStandIn on 127.0.0.1:14330 (the port in settings\settings.json), then the window.
# ./start.sh opens the table draw; ./start.sh numberTailBeatForm opens the number tail beat.
# The first start creates choujiang.db from the schema and sample data in sql/.
set -e
cd "$(dirname "$0")/src/bin/Debug/net48"
init=""
[ -f choujiang.db ] || init="sql/choujiang_schema.sql sql/choujiang_data.sql"
dotnet ../../../../stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll 14330 choujiang.db $init &
standin=$!
trap 'kill $standin' EXIT
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/14330) 2>/dev/null && break; sleep 0.2; done
[ -e /dev/snd ] || export ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$(cd ../../../.. && pwd)/alsa-null.conf
MONO_IOMAP=all mono ChouJiang.exe "$@"
