#!/usr/bin/env bash
# Starts the SQL Server stand-in (see proxy.py): a private MariaDB on 127.0.0.1:13306 with its
# data in $ROOT/run/mariadb, and the T-SQL rewriting proxy on 127.0.0.1:11433 in front of it.
#   start.sh [schema.sql]          start both if not running; on the first start (empty data folder)
#                                  create database and user calratec, load compat.sql and the schema
#   start.sh --reset [schema.sql]  (start, then) drop and recreate database calratec: compat.sql + schema
# Connect with: Server=127.0.0.1;Port=11433;Database=calratec;Uid=calratec;Pwd=calratec;SslMode=None;CharSet=utf8mb4;
set -euo pipefail
HERE=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
ROOT=$(cd "$HERE/../.." && pwd)
RUN=$ROOT/run
DATA=$RUN/mariadb
SOCK=$DATA/mysqld.sock
SQL_MODE=MSSQL,STRICT_TRANS_TABLES,ERROR_FOR_DIVISION_BY_ZERO,NO_ENGINE_SUBSTITUTION

reset=0
if [ "${1:-}" = --reset ]; then reset=1; shift; fi
schema=""
if [ -n "${1:-}" ]; then
  [ -f "$1" ] || { echo "start.sh: no schema file $1" >&2; exit 1; }
  schema=$(cd "$(dirname "$1")" && pwd)/$(basename "$1")
fi

alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
root_sql() { mariadb --no-defaults -S "$SOCK" -uroot "$@"; }
wait_for() {  # wait_for WHAT COMMAND...: up to 60 s
  local what=$1; shift
  for _ in $(seq 1 120); do "$@" >/dev/null 2>&1 && return 0; sleep 0.5; done
  echo "start.sh: $what does not answer (see $DATA/error.log, $RUN/proxy.log)" >&2; exit 1
}

load_app_db() {  # (re)create database calratec with compat.sql and the schema
  root_sql -e "DROP DATABASE IF EXISTS calratec; CREATE DATABASE calratec CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
  root_sql calratec < "$HERE/compat.sql"
  if [ -n "$schema" ]; then
    python3 "$HERE/proxy.py" --ddl "$schema" > "$RUN/schema.mariadb.sql"
    root_sql calratec < "$RUN/schema.mariadb.sql"
  fi
}

mkdir -p "$DATA"
if [ "$(id -u)" = 0 ]; then   # mariadbd runs as mysql, or as root if mysql cannot reach the data folder
  chown -R mysql:mysql "$DATA"
  if runuser -u mysql -- test -w "$DATA" 2>/dev/null; then db_user=mysql; else db_user=root; fi
else
  db_user=$(id -un)
fi

if ! alive "$DATA/mariadbd.pid"; then
  if [ ! -d "$DATA/mysql" ]; then
    mariadb-install-db --no-defaults --user="$db_user" --datadir="$DATA" --lower-case-table-names=1 \
      --auth-root-authentication-method=socket --skip-test-db > "$RUN/mariadb-install.log" 2>&1 \
      || { cat "$RUN/mariadb-install.log" >&2; exit 1; }
  fi
  [ "$db_user" != mysql ] || chown -R mysql:mysql "$DATA"
  setsid mariadbd --no-defaults --user="$db_user" --datadir="$DATA" --socket="$SOCK" \
    --pid-file="$DATA/mariadbd.pid" --log-error="$DATA/error.log" \
    --bind-address=127.0.0.1 --port=13306 --skip-name-resolve --lower-case-table-names=1 \
    --sql-mode="$SQL_MODE" --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    < /dev/null > /dev/null 2>&1 &
  wait_for MariaDB mariadb-admin --no-defaults -S "$SOCK" -uroot ping
fi

first=0
if ! root_sql -e "USE calratec" 2>/dev/null; then   # first start: database, user, compat, schema
  first=1
  root_sql -e "
    CREATE USER IF NOT EXISTS 'calratec'@'127.0.0.1' IDENTIFIED BY 'calratec';
    CREATE USER IF NOT EXISTS 'calratec'@'localhost' IDENTIFIED BY 'calratec';
    GRANT ALL PRIVILEGES ON calratec.* TO 'calratec'@'127.0.0.1', 'calratec'@'localhost';"
fi
if [ "$first" = 1 ] || [ "$reset" = 1 ]; then
  load_app_db
  root_sql -e "GRANT SELECT ON sys.tables TO 'calratec'@'127.0.0.1', 'calratec'@'localhost';
    GRANT SELECT ON sys.columns TO 'calratec'@'127.0.0.1', 'calratec'@'localhost';
    GRANT SELECT ON sys.extended_properties TO 'calratec'@'127.0.0.1', 'calratec'@'localhost';"
fi

# names of string-typed columns (string in every table that has them), for the proxy's + -> CONCAT rule
root_sql -N -e "SELECT LOWER(COLUMN_NAME) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = 'calratec'
  GROUP BY LOWER(COLUMN_NAME) HAVING SUM(DATA_TYPE NOT IN ('varchar','char','text','tinytext','mediumtext','longtext')) = 0" \
  > "$RUN/string-columns.txt"

if ! alive "$RUN/proxy.pid"; then
  rm -f "$RUN/proxy.pid"
  setsid python3 "$HERE/proxy.py" --listen 127.0.0.1:11433 --target 127.0.0.1:13306 \
    --string-columns "$RUN/string-columns.txt" --pid-file "$RUN/proxy.pid" < /dev/null >> "$RUN/proxy.log" 2>&1 &
  wait_for proxy mariadb --no-defaults -h127.0.0.1 -P11433 -ucalratec -pcalratec calratec -e "select 1"
fi
echo "SQL Server stand-in up: proxy 127.0.0.1:11433 -> MariaDB 127.0.0.1:13306, database/user/password calratec"
