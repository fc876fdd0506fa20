#!/usr/bin/env bash
# Builds everything, starts the program with an empty database (start.sh --reset), runs all tests,
# stops it again, and ends with a line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
pkgs="mono-complete mono-fastcgi-server4 nginx-light redis-server mariadb-server libgdiplus"
dpkg -s $pkgs >/dev/null 2>&1 || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null; }
dotnet build Calratec.slnx -nologo -v q || exit 1
bash stop.sh >/dev/null 2>&1
bash start.sh --reset || { bash stop.sh; exit 1; }
out=$(mktemp)
dotnet test tests/Calratec.Tests --no-build -nologo 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
bash stop.sh >/dev/null 2>&1
passed=$(grep -oP 'Passed:\s*\K[0-9]+' "$out" | tail -1)
failed=$(grep -oP 'Failed:\s*\K[0-9]+' "$out" | tail -1)
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
