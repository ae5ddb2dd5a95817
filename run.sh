#!/usr/bin/env bash
# Starts one of the programs under Mono: ./run.sh <program> [arguments]
#   program: weighing, updater, replication, backup (console mode), importexport
# Starts the SQL Server stand-in (stubs/SqlServerStandIn) on 127.0.0.1:1433 first when nothing listens there,
# and runs windows under Xvfb when there is no display. Build first with the README's test command.
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
case "${1:-}" in
  weighing)     dir=WeighingSystem;               exe="Weighing System.exe" ;;
  updater)      dir=TelreTia.Common.Updater;      exe=TelreTia.Common.Updater.exe ;;
  replication)  dir=TelreTia.Common.Replication;  exe=TelreTia.Common.Replication.exe ;;
  backup)       dir=BrivoMex;                     exe=BrivoMex.exe ;;
  importexport) dir=TelreTia.Common.ImportExport; exe=TelreTia.Common.ImportExport.exe ;;
  *) sed -n '2,5p' "$0"; exit 2 ;;
esac
shift

if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  standin=$(ls "$top"/stubs/SqlServerStandIn/bin/Debug/*/SqlServerStandIn.dll | head -n 1)
  mkdir -p "$top/sqlserver-standin-data"
  nohup dotnet "$standin" 1433 "$top/sqlserver-standin-data" > "$top/sqlserver-standin-data/standin.log" 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
fi

export MONO_IOMAP=all
# The backup service writes only to its event log: Mono keeps it as files (one per entry) under EventLog/.
[ "$dir" = BrivoMex ] && export MONO_EVENTLOG_TYPE=${MONO_EVENTLOG_TYPE:-local:$top/$dir/bin/Debug/EventLog}
cd "$top/$dir/bin/Debug"
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono "$exe" "$@"
else
  exec mono "$exe" "$@"
fi
