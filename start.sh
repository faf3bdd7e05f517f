#!/usr/bin/env bash
# Builds, creates the database when it is missing, and serves the site on 127.0.0.1 through
# nginx and fastcgi-mono-server4 until stopped.
# Settings: CDR_PORT (8080), CDR_FCGI_PORT (9000), CDR_DB (web/App_Data/cdr.db), CDR_NO_BUILD=1.
set -e
cd "$(dirname "$0")"
root=$(pwd)
port=${CDR_PORT:-8080}
fcgi=${CDR_FCGI_PORT:-9000}
export CDR_DB=${CDR_DB:-$root/web/App_Data/cdr.db}
[ -n "$CDR_NO_BUILD" ] || dotnet build src/Welririx.CDR.csproj -nologo -v q
if [ ! -f "$CDR_DB" ]; then
  mkdir -p "$(dirname "$CDR_DB")"
  cat db/schema.sql stubs/sample.sql | sqlite3 "$CDR_DB"
fi
run=$(mktemp -d /tmp/cdr-site.XXXXXX)
cat > "$run/nginx.conf" <<CONF
$( [ "$(id -u)" = 0 ] && echo "user root;" )
worker_processes 1;
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi; proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $root/web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$root/web" /socket=tcp:127.0.0.1:"$fcgi" > "$run/fastcgi.log" 2>&1 &
pids=$!
nginx -c "$run/nginx.conf" &
pids="$pids $!"
trap 'kill $pids 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' TERM INT
echo "Serving http://127.0.0.1:$port/ (start URLs in README.md)"
wait
