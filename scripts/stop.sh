#!/usr/bin/env bash
# Stops what scripts/start.sh started: nginx, fastcgi-mono-server4 and, if start.sh started it,
# MariaDB.
set -u
cd "$(dirname "$0")/.."
run=${SO_RUN:-$(pwd)/run}
if [ -f "$run/nginx/nginx.pid" ]; then
  nginx -e "$run/logs/nginx-error.log" -c "$run/nginx/nginx.conf" -s stop 2>/dev/null
  rm -f "$run/nginx/nginx.pid"
fi
if [ -f "$run/fastcgi.pid" ]; then
  pid=$(cat "$run/fastcgi.pid")
  kill "$pid" 2>/dev/null
  for i in $(seq 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
  kill -9 "$pid" 2>/dev/null
  rm -f "$run/fastcgi.pid"
fi
if [ -f "$run/mariadb.started" ]; then
  mysqladmin -uroot shutdown 2>/dev/null
  rm -f "$run/mariadb.started"
fi
echo "Stopped."
