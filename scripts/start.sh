#!/usr/bin/env bash
# Builds ComputerStore and starts MariaDB (if needed), the mail stand-in, Mono's FastCGI server and nginx.
# FRESH_DB=1 loads db/schema.sql into a fresh database; otherwise it is loaded only when missing.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run="$root/.run"
mkdir -p "$run/tmp" "$run/mail/cur" "$run/mail/new" "$run/mail/tmp"
dotnet build "$root/src/ComputerStore.csproj" -nologo -v quiet

if ! mysqladmin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null
  touch "$run/mariadb.started"
fi
if [ "${FRESH_DB:-0}" = 1 ] || ! mysql -e 'USE fcs' >/dev/null 2>&1; then
  mysql < "$root/db/schema.sql"
fi

# Stand-in for the shop's mail server: aiosmtpd writes each message into .run/mail (a Maildir).
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$run/mail" >"$run/smtp.log" 2>&1 &
echo $! > "$run/smtp.pid"

fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 >"$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"

sed "s#SITE_ROOT#$root/src#" "$root/conf/nginx.conf" > "$run/nginx.conf"
nginx -p "$run" -c "$run/nginx.conf"

for i in $(seq 1 60); do
  curl -fs -o /dev/null http://127.0.0.1:8080/default.aspx && break
  sleep 2
done
echo "ComputerStore is at http://127.0.0.1:8080/ (stop it with scripts/stop.sh)"
