#!/usr/bin/env bash
# Builds everything, starts the PostgreSQL server of pg.sh, runs all the tests under Xvfb, then stops the server.
set -e
cd "$(dirname "$0")"
dotnet build ddFramework.slnx
bash pg.sh start
trap 'bash pg.sh stop' EXIT
xvfb-run -a mono Tests/bin/Debug/net48/Tests.exe
