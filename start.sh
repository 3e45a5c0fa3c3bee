#!/usr/bin/env bash
# Inicia Nova: compila si hace falta, arranca fastcgi-mono-server4 y nginx en 127.0.0.1
# y detiene ambos al terminar (Ctrl+C o señal).
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI=${FCGI:-9000}
SITE=$PWD/002_NovaModels
RUN=$(mktemp -d)
export MONO_IOMAP=all

dotnet build Nova.slnx -v q -nologo > "$RUN/build.log" || { cat "$RUN/build.log"; exit 1; }

mkdir -p "$RUN"/{body,fastcgi,proxy,uwsgi,scgi}
sed -e "s|@RUN@|$RUN|g; s|@SITE@|$SITE|g; s|@PORT@|$PORT|g; s|@FCGI@|$FCGI|g" conf/nginx.conf > "$RUN/nginx.conf"

fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI > "$RUN/mono.log" 2>&1 &
MONO_PID=$!
nginx -c "$RUN/nginx.conf" &
NGINX_PID=$!
trap 'kill $NGINX_PID $MONO_PID 2>/dev/null; wait $NGINX_PID $MONO_PID 2>/dev/null; rm -rf "$RUN"' EXIT INT TERM

echo "Nova en http://127.0.0.1:$PORT/ (registro de Mono: $RUN/mono.log)"
wait $NGINX_PID $MONO_PID
