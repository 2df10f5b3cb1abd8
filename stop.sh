#!/usr/bin/env bash
# Stops what start.sh started.
cd "$(dirname "$0")"
[ -f .run/nginx.pid ] && nginx -p "$PWD/" -c nginx.conf -s stop 2>/dev/null
for name in fastcgi remotesites sqlserver; do
    [ -f .run/$name.pid ] && kill "$(cat .run/$name.pid)" 2>/dev/null
    rm -f .run/$name.pid
done
exit 0
