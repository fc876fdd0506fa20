#!/usr/bin/env bash
# Stops what start.sh started: the T-SQL proxy and the private MariaDB (data stays in $ROOT/run/mariadb).
HERE=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
RUN=$(cd "$HERE/../.." && pwd)/run
for pidfile in "$RUN/proxy.pid" "$RUN/mariadb/mariadbd.pid"; do
  [ -f "$pidfile" ] || continue
  pid=$(cat "$pidfile")
  if kill "$pid" 2>/dev/null; then
    for _ in $(seq 1 120); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
  fi
  rm -f "$pidfile"
done
