#!/usr/bin/env bash
# Stops what scripts/start.sh started.
root=$(cd "$(dirname "$0")/.." && pwd)
run="$root/.run"
[ -f "$run/nginx.pid" ] && nginx -p "$run" -c "$run/nginx.conf" -s stop 2>/dev/null
for p in fastcgi smtp; do
  [ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null && rm -f "$run/$p.pid"
done
if [ -f "$run/mariadb.started" ]; then
  service mariadb stop >/dev/null
  rm -f "$run/mariadb.started"
fi
true
