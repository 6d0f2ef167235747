#!/usr/bin/env bash
# Starts or stops the local stand-ins of the app's servers, all on loopback:
#   Cosmos DB      http://127.0.0.1:8081   npm @vercel/cosmosdb-server through stubs/cosmos/server.js
#   Blob storage   http://127.0.0.1:10000  npm azurite (blob service only), account devstoreaccount1
#   shop FTP       127.0.0.2:2121          Debian python3-pyftpdlib, user kiosk / password kiosk
#   kiosk SOAP     http://127.0.0.1:6091   stubs/KioskServer (when present)
# Installs what is missing (npm ci, apt-get). Logs, pid files and data go to $RUN_DIR.
# Usage: bash stubs/servers.sh start|stop
set -euo pipefail
STUBS=$(cd "$(dirname "$0")" && pwd)
RUN_DIR=${RUN_DIR:-$STUBS/.run}
FTP_USER=kiosk
FTP_PASSWORD=kiosk
export COSMOS_ENDPOINT=http://127.0.0.1:8081/
export BLOB_ENDPOINT=http://127.0.0.1:10000/devstoreaccount1
export FTP_ADDRESS=127.0.0.2:2121
export KIOSK_STATE_DIR=$RUN_DIR/kiosk

install() {
	if [ ! -d "$STUBS/node_modules" ]; then
		(cd "$STUBS" && npm ci --no-audit --no-fund)
	fi
	if ! /usr/bin/python3 -c "import pyftpdlib" 2>/dev/null; then
		apt-get update
		DEBIAN_FRONTEND=noninteractive apt-get install -y python3-pyftpdlib
	fi
}

running() {
	[ -f "$RUN_DIR/$1.pid" ] && kill -0 "$(cat "$RUN_DIR/$1.pid")" 2>/dev/null
}

# launch NAME HOST PORT COMMAND...: starts COMMAND in the background and waits until HOST:PORT answers.
launch() {
	local name=$1 host=$2 port=$3
	shift 3
	if running "$name"; then
		echo "$name already running"
		return
	fi
	nohup "$@" >"$RUN_DIR/$name.log" 2>&1 </dev/null &
	echo $! >"$RUN_DIR/$name.pid"
	for _ in $(seq 1 120); do
		if (exec 3<>"/dev/tcp/$host/$port") 2>/dev/null; then
			echo "$name listening on $host:$port"
			return
		fi
		if ! running "$name"; then
			break
		fi
		sleep 0.5
	done
	echo "$name did not start on $host:$port; its log:" >&2
	cat "$RUN_DIR/$name.log" >&2
	exit 1
}

start() {
	install
	mkdir -p "$RUN_DIR/azurite" "$RUN_DIR/ftp"
	launch cosmos 127.0.0.1 8081 node "$STUBS/cosmos/server.js" --host 127.0.0.1 --port 8081
	launch azurite 127.0.0.1 10000 node "$STUBS/node_modules/azurite/dist/src/blob/main.js" \
		--blobHost 127.0.0.1 --blobPort 10000 --location "$RUN_DIR/azurite" --disableTelemetry
	launch ftp 127.0.0.2 2121 /usr/bin/python3 -m pyftpdlib -i 127.0.0.2 -p 2121 -w \
		-d "$RUN_DIR/ftp" -u "$FTP_USER" -P "$FTP_PASSWORD"
	if [ -f "$STUBS/KioskServer/KioskServer.csproj" ]; then
		dotnet build "$STUBS/KioskServer/KioskServer.csproj" -v q -nologo
		launch kiosk 127.0.0.1 6091 dotnet "$STUBS/KioskServer/bin/Debug/net10.0/KioskServer.dll" \
			--urls http://127.0.0.1:6091
	fi
}

stop() {
	local name pid
	for name in kiosk ftp azurite cosmos; do
		[ -f "$RUN_DIR/$name.pid" ] || continue
		pid=$(cat "$RUN_DIR/$name.pid")
		if kill "$pid" 2>/dev/null; then
			for _ in $(seq 1 20); do
				kill -0 "$pid" 2>/dev/null || break
				sleep 0.5
			done
			kill -9 "$pid" 2>/dev/null || true
			echo "$name stopped"
		fi
		rm -f "$RUN_DIR/$name.pid"
	done
}

case "${1:-}" in
	start) start ;;
	stop) stop ;;
	*) echo "usage: bash stubs/servers.sh start|stop" >&2; exit 2 ;;
esac
