#!/usr/bin/env bash
# Starts the game on the stand-ins: builds, starts the server stand-in in the background, runs the
# game (arguments passed on, e.g. ./start.sh --debug) reading the player loop's commands from
# standard input, and stops the server when the game ends.
#   TANK_TCP_PORT (8001), TANK_HTTP_PORT (8080): the server's ports.
#   Server log: .server-<tcp>.log; server commands: echo "gold 100" > .server-<tcp>.in
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
tcp=${TANK_TCP_PORT:-8001}
http=${TANK_HTTP_PORT:-8080}

for project in stubs/Server/Server.csproj start/Start.csproj; do
	out=$(dotnet build -nologo "$project" 2>&1) || { echo "$out" >&2; exit 1; }
done

fifo="$root/.server-$tcp.in"
log="$root/.server-$tcp.log"
rm -f "$fifo"
mkfifo "$fifo"
exec 3<>"$fifo"   # held open, so the server never reads an end of input between commands
dotnet stubs/Server/bin/Debug/net10.0/Server.dll "$tcp" "$http" <&3 >"$log" 2>&1 &
server=$!
trap 'rm -f "$fifo"; kill "$server" 2>/dev/null; wait "$server" 2>/dev/null || true' EXIT

# Up once it has reported its ports (so the port is not another program's) and HTTP answers.
up=
for _ in $(seq 150); do
	kill -0 "$server" 2>/dev/null || { cat "$log" >&2; echo "start.sh: the server stopped" >&2; exit 1; }
	grep -q "^http " "$log" && (exec 4<>"/dev/tcp/127.0.0.1/$http") 2>/dev/null && { up=1; break; }
	sleep 0.1
done
[ -n "$up" ] || { echo "start.sh: the server does not answer on 127.0.0.1:$http" >&2; exit 1; }

GAME_WEB_FORWARD="127.0.0.1:$http" dotnet start/bin/Debug/net10.0/Start.dll "$@"
