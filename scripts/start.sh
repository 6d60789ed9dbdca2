#!/usr/bin/env bash
# Starts the console on this machine: MariaDB with the schema loaded, fastcgi-mono-server4 and
# nginx, all on 127.0.0.1. Open http://127.0.0.1:8080/ afterwards. Needs a build (scripts/test.sh).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
site="$root/src"
run=/tmp/sms-console
mkdir -p "$run" "$site/App_Data/logs"

# MariaDB, the database and its user, the schema
if ! mysqladmin ping --silent >/dev/null 2>&1; then
    service mariadb start >/dev/null
fi
mysql <<SQL
CREATE DATABASE IF NOT EXISTS smsgw DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'smsgw'@'localhost' IDENTIFIED BY 'smsgw';
CREATE USER IF NOT EXISTS 'smsgw'@'127.0.0.1' IDENTIFIED BY 'smsgw';
GRANT ALL ON smsgw.* TO 'smsgw'@'localhost';
GRANT ALL ON smsgw.* TO 'smsgw'@'127.0.0.1';
SQL
mysql smsgw < "$site/App_Data/schema.sql"

# fastcgi-mono-server4, restarted so that it loads the build; its port may stay taken for a
# while after the old server ends, so it is started again until it holds it
pkill -f fastcgi-mono-server4 || true
while pgrep -f fastcgi-mono-server4 >/dev/null; do sleep 1; done
for i in $(seq 1 40); do
    nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 \
        > "$run/fastcgi.log" 2>&1 &
    sleep 3
    pgrep -f fastcgi-mono-server4 >/dev/null && break
done

# nginx in front of it
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    # the pages are UTF-8; the script-only answers (alerts) name no charset of their own
    charset utf-8;
    server {
        listen 127.0.0.1:8080;
        root $site;
        location = / { return 302 /Pass.aspx; }
        location /node_modules/ { }
        location /Scripts/ { }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
if [ -f "$run/nginx.pid" ] && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null; then
    nginx -c "$run/nginx.conf" -s reload
else
    nginx -c "$run/nginx.conf"
fi

# wait for the first page
for i in $(seq 1 60); do
    if curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/Pass.aspx | grep -q 200; then
        echo "console started: http://127.0.0.1:8080/"
        exit 0
    fi
    sleep 2
done
echo "the console did not answer; see $run/fastcgi.log" >&2
exit 1
