#!/bin/sh
# Starts the site on 127.0.0.1: builds if needed, makes the database from web/App_Data/schema.sql
# when it is missing, starts the vendor/SMS stand-in server, fastcgi-mono-server4 and nginx,
# and prints the address. "./start.sh stop" stops them.
# Settings (environment): PORT (8080; the host uses PORT+1, the stand-in server PORT+2),
# WEB_DIR (site root, default web/), RUN_DIR (pids, logs; default .run/), VENDOR_DIR (the
# stand-in server's files, default stubs/vendor).
set -e
exec 3>&- 4>&- 5>&- 6>&- 7>&- 8>&- 9>&-
ROOT=$(cd "$(dirname "$0")" && pwd)
WEB_DIR=${WEB_DIR:-$ROOT/web}
RUN_DIR=${RUN_DIR:-$ROOT/.run}
VENDOR_DIR=${VENDOR_DIR:-$ROOT/stubs/vendor}
PORT=${PORT:-8080}
mkdir -p "$RUN_DIR"
for p in vendor mono nginx; do
  [ -f "$RUN_DIR/$p.pid" ] && kill "$(cat "$RUN_DIR/$p.pid")" 2>/dev/null || true
  rm -f "$RUN_DIR/$p.pid"
done
[ "$1" = "stop" ] && exit 0

(cd "$ROOT" && dotnet build CRM.csproj -nologo -v q >"$RUN_DIR/build.log" 2>&1) || { cat "$RUN_DIR/build.log"; exit 1; }
[ "$WEB_DIR" != "$ROOT/web" ] && mkdir -p "$WEB_DIR/bin" && cp -r "$ROOT/web/bin/." "$WEB_DIR/bin/"
if [ ! -f "$WEB_DIR/App_Data/crm.db" ]; then
  python3 -c "import sqlite3,sys; sqlite3.connect(sys.argv[1]).executescript(open(sys.argv[2],encoding='utf-8').read())" \
    "$WEB_DIR/App_Data/crm.db" "$WEB_DIR/App_Data/schema.sql"
fi

setsid python3 "$ROOT/stubs/vendor_server.py" $((PORT + 2)) "$VENDOR_DIR" >"$RUN_DIR/vendor.log" 2>&1 &
echo $! >"$RUN_DIR/vendor.pid"
export MONO_IOMAP=all VENDOR_DIR http_proxy=http://127.0.0.1:$((PORT + 2))/ no_proxy=127.0.0.1,localhost
setsid fastcgi-mono-server4 /applications=/:"$WEB_DIR" /socket=tcp:127.0.0.1:$((PORT + 1)) >"$RUN_DIR/mono.log" 2>&1 &
echo $! >"$RUN_DIR/mono.pid"
cat >"$RUN_DIR/nginx.conf" <<CONF
worker_processes 1;
error_log $RUN_DIR/nginx.log;
pid $RUN_DIR/nginx.pid;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $RUN_DIR/body;
  fastcgi_temp_path $RUN_DIR/fastcgi;
  proxy_temp_path $RUN_DIR/proxy;
  uwsgi_temp_path $RUN_DIR/uwsgi;
  scgi_temp_path $RUN_DIR/scgi;
  client_max_body_size 20m;
  client_body_buffer_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB_DIR;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_index default.aspx;
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" 2>>"$RUN_DIR/nginx.log"
for i in $(seq 1 120); do
  if curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/login.aspx" 2>/dev/null | grep -q 200; then
    echo "http://127.0.0.1:$PORT/"
    exit 0
  fi
  sleep 1
done
echo "the site did not answer; see $RUN_DIR/mono.log" >&2
exit 1
