#!/usr/bin/env bash
# The start: the local stand-in servers (stubs/servers.sh), then the app from MainActivity on the console
# screen (stubs/Screen), with a phone whose photo library is a copy of stubs/photos (two albums).
# Type commands on standard input; "quit" ends. Stops on exit the servers it started.
# Usage: bash stubs/run.sh
set -euo pipefail
STUBS=$(cd "$(dirname "$0")" && pwd)
export RUN_DIR=${RUN_DIR:-$STUBS/.run}
PHONE=$RUN_DIR/phone
export KIOSK_SERVER=${KIOSK_SERVER:-127.0.0.1:6091}
export COSMOS_ENDPOINT=${COSMOS_ENDPOINT:-http://127.0.0.1:8081/}
export BLOB_ENDPOINT=${BLOB_ENDPOINT:-http://127.0.0.1:10000/devstoreaccount1}
export FTP_ADDRESS=${FTP_ADDRESS:-127.0.0.2:2121}
export ANDROID_FILES_DIR=${ANDROID_FILES_DIR:-$PHONE/files}
export ANDROID_PHOTOS_DIR=${ANDROID_PHOTOS_DIR:-$PHONE/photos}
export SETTINGS_FILE=${SETTINGS_FILE:-$PHONE/settings.json}

mkdir -p "$RUN_DIR" "$ANDROID_FILES_DIR" "$ANDROID_PHOTOS_DIR"
cp -rn "$STUBS/photos/." "$ANDROID_PHOTOS_DIR/"

if [ -f "$STUBS/servers.sh" ] && ! ls "$RUN_DIR"/*.pid >/dev/null 2>&1; then
	trap 'bash "$STUBS/servers.sh" stop >/dev/null' EXIT
	bash "$STUBS/servers.sh" start
fi

dotnet build "$STUBS/Screen/Screen.csproj" -v q -nologo >"$RUN_DIR/screen-build.log" || { cat "$RUN_DIR/screen-build.log"; exit 1; }
dotnet "$STUBS/Screen/bin/Debug/net10.0/Screen.dll"
