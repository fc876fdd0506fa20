#!/usr/bin/env bash
# Starts the program on this machine: the SQL Server stand-in (stubs/sqlserver, loaded with
# db/schema.sql on first start), Redis, the outside-service stand-ins (stubs/http) and the site
# under mono-fastcgi-server4 behind nginx on http://127.0.0.1:8080. Stop it with stop.sh.
#   start.sh --reset   also empties the database first (used by the tests)
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/run
SITE=$ROOT/Calratec.Framework.WebApi
mkdir -p "$RUN"
alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }

pkgs="mono-complete mono-fastcgi-server4 nginx-light redis-server mariadb-server libgdiplus"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null
fi
[ -f "$SITE/bin/Calratec.Framework.WebApi.dll" ] || dotnet build "$ROOT/Calratec.slnx" -nologo -v q

bash "$ROOT/stubs/sqlserver/start.sh" ${1:-} "$ROOT/db/schema.sql"
alive "$RUN/redis.pid" || redis-server --bind 127.0.0.1 --port 6379 --save '' --appendonly no \
  --daemonize yes --pidfile "$RUN/redis.pid" --logfile "$RUN/redis.log"
[ "${1:-}" != --reset ] || redis-cli -h 127.0.0.1 flushall >/dev/null
if ! alive "$RUN/services.pid"; then
  python3 "$ROOT/stubs/http/services.py" 18080 >"$RUN/services.log" 2>&1 &
  echo $! >"$RUN/services.pid"
fi
if ! alive "$RUN/fastcgi.pid"; then
  (cd "$SITE" && exec fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000 >"$RUN/fastcgi.log" 2>&1) &
  echo $! >"$RUN/fastcgi.pid"
fi
if ! alive "$RUN/nginx.pid"; then
  mkdir -p "$RUN/nginx"
  cat >"$RUN/nginx.conf" <<CONF
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx/error.log;
events {}
http {
  client_body_temp_path $RUN/nginx; fastcgi_temp_path $RUN/nginx; proxy_temp_path $RUN/nginx;
  access_log off;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:8080;
    location / {
      root $SITE;
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
  nginx -c "$RUN/nginx.conf"
fi
for _ in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/api/Region/GetRegionQuery || true)
  [ "$code" != 000 ] && [ "$code" != 502 ] && [ "$code" != 504 ] && { echo "started: http://127.0.0.1:8080"; exit 0; }
  sleep 1
done
echo "start.sh: the site does not answer (see $RUN/fastcgi.log)" >&2; exit 1
