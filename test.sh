#!/bin/bash
# Starts both sites (./start.sh, which installs what is missing) and runs the tests against them.
set -e
cd "$(dirname "$0")"
URLS=($(./start.sh | tail -n 2))
export ZENTATRO_URL=${URLS[0]} PORTAL_URL=${URLS[1]}
dotnet test tests/zentatro.Tests/zentatro.Tests.csproj
