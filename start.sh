#!/bin/sh
# Serves the web root with fastcgi-mono-server4 behind nginx, creating its database from the schema if it has none.
# Usage: ./start.sh [web root, default src] [port, default 8080] [FastCGI port, default 9000]
root=$(realpath "${1:-src}")
port=${2:-8080}
fcgi=${3:-9000}
run=$(mktemp -d)
[ -f "$root/App_Data/EvreTix.db" ] || sqlite3 "$root/App_Data/EvreTix.db" < "$root/App_Data/schema.sql"
sed "s|@PORT@|$port|; s|@FCGI@|$fcgi|; s|@ROOT@|$root|" "$(dirname "$0")/nginx.conf" > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:"$fcgi" &
exec nginx -p "$run" -c nginx.conf -g "daemon off;"
