#!/usr/bin/env bash
# Builds and starts the site on http://127.0.0.1:8080/ with its stand-ins:
# the SQL Server stand-in (127.0.0.1:11433), the remote-sites stand-in (127.0.0.1:8081,
# given to the site as http_proxy), fastcgi-mono-server4 (127.0.0.1:9000) and nginx.
# Stop everything with ./stop.sh. The raid database is .run/raidtracker.db unless RAIDTRACKER_DB names another file.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
SITE=$ROOT/RaidTracker
DB=${RAIDTRACKER_DB:-$RUN/raidtracker.db}
mkdir -p "$RUN"
dotnet build RaidTracker.slnx -nologo -v q
"$ROOT/stop.sh" 2>/dev/null || true

# membership database (Mono's SQLite membership provider) with the first admin account
# whose password is hashed as the provider does: HMACSHA1 of the UTF-16 password, keyed by Web.config's validationKey
ADMIN_USER=admin
ADMIN_PASSWORD='raid#Admin1'
if [ ! -f "$SITE/App_Data/aspnetdb.sqlite" ]; then
    KEY=$(sed -n 's/.*validationKey="\([0-9A-F]*\)".*/\1/p' "$SITE/Web.config")
    HASH=$(printf '%s' "$ADMIN_PASSWORD" | iconv -f UTF-8 -t UTF-16LE | openssl dgst -sha1 -mac HMAC -macopt "hexkey:$KEY" -binary | base64)
    { cat "$SITE/App_Data/aspnetdb.sql"
      echo "INSERT INTO Users (pId, Username, ApplicationName, Password, IsApproved, IsLockedOut, CreationDate, LastPasswordChangedDate,"
      echo "  LastActivityDate, FailedPasswordAttemptCount, FailedPasswordAnswerAttemptCount)"
      echo "VALUES (randomblob(16), '$ADMIN_USER', '/', '$HASH', 1, 0, datetime('now'), datetime('now'), datetime('now'), 0, 0);"
    } | sqlite3 "$SITE/App_Data/aspnetdb.sqlite"
fi

bg() { local name=$1; shift; "$@" > "$RUN/$name.log" 2>&1 & echo $! > "$RUN/$name.pid"; }
bg sqlserver mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 11433 "$DB" "$SITE/App_Data/RaidTracker.sql"
bg remotesites mono stubs/RemoteSites/bin/Debug/net48/RemoteSites.exe 8081
http_proxy=http://127.0.0.1:8081 bg fastcgi fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:9000
nginx -p "$ROOT/" -c nginx.conf

for i in $(seq 1 120); do
    if curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/Raids.aspx | grep -q 200; then
        echo "Raid Tracker runs on http://127.0.0.1:8080/"
        exit 0
    fi
    sleep 1
done
echo "the site did not answer; see $RUN/*.log" >&2
exit 1
