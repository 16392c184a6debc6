#!/bin/bash
# Builds Seldelor, puts its assemblies into the site's bin and serves the site on 127.0.0.1:PORT
# (fastcgi-mono-server4 behind nginx) until stopped; both processes stop with it.
# usage: ./serve.sh [port, default 8080] [site folder, default example]
set -e
cd "$(dirname "$0")"
PORT=${1:-8080}
SITE=$(realpath "${2:-example}")
RUN=$PWD/run/$PORT
export MONO_URI_DOTNETRELATIVEORABSOLUTE=true
for project in src/Seldelor.Mvc/Seldelor.Mvc.csproj src/Seldelor.Minification.YuiCompressor/*.csproj src/Seldelor.Minification.MsAjaxMinifier/*.csproj; do
  dotnet build "$project" -c Release -nologo -v q
done
mkdir -p "$SITE/bin" "$RUN/tmp"
for assembly in src/*/bin/Release/net48/*.dll; do cp "$assembly" "$SITE/bin/"; done
cat > "$RUN/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
  access_log $RUN/access.log;
  client_body_temp_path $RUN/tmp/body;
  fastcgi_temp_path $RUN/tmp/fastcgi;
  proxy_temp_path $RUN/tmp/proxy;
  uwsgi_temp_path $RUN/tmp/uwsgi;
  scgi_temp_path $RUN/tmp/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/fastcgi.log" 2>&1 &
FASTCGI=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINX=$!
trap 'kill $NGINX $FASTCGI 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
echo "serving $SITE on http://127.0.0.1:$PORT/"
wait
