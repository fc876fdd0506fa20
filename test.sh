#!/usr/bin/env bash
# Builds everything and runs all tests; ends with a line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
command -v mono >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete >/dev/null; }
dotnet build Calratec.slnx -nologo -v q || exit 1
out=$(mktemp)
dotnet test tests/Calratec.Tests --no-build -nologo 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
passed=$(grep -oP 'Passed:\s*\K[0-9]+' "$out" | tail -1)
failed=$(grep -oP 'Failed:\s*\K[0-9]+' "$out" | tail -1)
echo "${passed:-0} passed, ${failed:-0} failed"
exit $rc
