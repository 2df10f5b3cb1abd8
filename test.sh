#!/usr/bin/env bash
# Builds everything, starts the site and its stand-ins (start.sh) on a new test database,
# runs the tests against them and stops everything again.
set -e
cd "$(dirname "$0")"
export RAIDTRACKER_DB=$PWD/.run/test.db
rm -f .run/test.db .run/test.db-*
trap ./stop.sh EXIT
./start.sh
dotnet test tests/RaidTracker.Tests/RaidTracker.Tests.csproj
