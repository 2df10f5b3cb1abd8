#!/usr/bin/env bash
# Stops what start.sh started, and waits until each process has ended, so that its port is free again.
cd "$(dirname "$0")"
gone() { for i in $(seq 1 50); do kill -0 "$1" 2>/dev/null || return 0; sleep 0.2; done; }
if [ -f .run/nginx.pid ]; then
    pid=$(cat .run/nginx.pid)
    nginx -p "$PWD/" -c nginx.conf -s stop 2>/dev/null && gone "$pid"
fi
for name in fastcgi remotesites sqlserver; do
    [ -f .run/$name.pid ] && kill "$(cat .run/$name.pid)" 2>/dev/null && gone "$(cat .run/$name.pid)"
    rm -f .run/$name.pid
done
exit 0
