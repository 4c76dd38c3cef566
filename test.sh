#!/bin/bash
# Installs what is missing (Debian's mono-complete, mono-fastcgi-server4, nginx-light, mariadb-server), starts both sites
# (./start.sh) and runs the tests against them.
set -e
cd "$(dirname "$0")"
PACKAGES="mono-complete mono-fastcgi-server4 nginx-light mariadb-server curl"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $PACKAGES
fi
URLS=($(./start.sh | tail -n 2))
export ZENTATRO_URL=${URLS[0]} PORTAL_URL=${URLS[1]}
dotnet test tests/zentatro.Tests/zentatro.Tests.csproj
