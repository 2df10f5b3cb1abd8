#!/usr/bin/env bash
# Builds everything, starts the site and its stand-ins (start.sh) on a new test database,
# runs the tests against them and stops everything again. The site's membership database is kept aside
# meanwhile, so the test accounts go into a new one that is removed when the run ends.
set -e
cd "$(dirname "$0")"
export RAIDTRACKER_DB=$PWD/.run/test.db
rm -f .run/test.db .run/test.db-*
MEMBERS=RaidTracker/App_Data/aspnetdb.sqlite
mkdir -p .run
[ ! -f $MEMBERS ] || mv $MEMBERS .run/aspnetdb.sqlite
trap './stop.sh; rm -f $MEMBERS; [ ! -f .run/aspnetdb.sqlite ] || mv .run/aspnetdb.sqlite $MEMBERS' EXIT
./start.sh
dotnet test tests/RaidTracker.Tests/RaidTracker.Tests.csproj
