#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:8080: the stand-in for 4899.com (stubs/), fastcgi-mono-server4, nginx.
# With no arguments it serves until stopped; given a command, it runs it once the site answers and exits with its status.
cd "$(dirname "$0")"
python3 stubs/4899.py 8899 & pids=$!
http_proxy=http://127.0.0.1:8899 fastcgi-mono-server4 --applications=/:. --socket=tcp:127.0.0.1:9000 & pids="$pids $!"
nginx -p "$PWD" -c nginx.conf & pids="$pids $!"
trap 'kill $pids 2>/dev/null' EXIT
for i in $(seq 120); do
    curl -s -o /dev/null -f http://127.0.0.1:8080/play.aspx && break
    sleep 1
done
if [ $# -eq 0 ]; then
    wait
else
    "$@"
fi
