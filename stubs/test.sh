#!/usr/bin/env bash
# Starts the local servers (stubs/servers.sh), runs the solution's tests, stops the servers.
set -euo pipefail
cd "$(dirname "$0")/.."
trap 'bash stubs/servers.sh stop' EXIT
bash stubs/servers.sh start
dotnet test MobilePhotoKiosk.sln
