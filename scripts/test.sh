#!/usr/bin/env bash
# Builds ComputerStore, starts it on a fresh database beside the mail stand-in, runs the tests, and stops what it started.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
trap '"$root/scripts/stop.sh"' EXIT
FRESH_DB=1 "$root/scripts/start.sh"
MAIL_DIR="$root/.run/mail" SITE_URL=http://127.0.0.1:8080/ dotnet test "$root/tests/ComputerStore.Tests" -nologo
