#!/usr/bin/env bash
# Stops what start.sh started.
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/run
[ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null
for p in fastcgi services redis; do
  [ -f "$RUN/$p.pid" ] && { pkill -P "$(cat "$RUN/$p.pid")" 2>/dev/null; kill "$(cat "$RUN/$p.pid")" 2>/dev/null; rm -f "$RUN/$p.pid"; }
done
pkill -f "fastcgi-mono-server4.exe /applications=/:$ROOT/" 2>/dev/null
bash "$ROOT/stubs/sqlserver/stop.sh"
true
