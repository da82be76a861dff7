#!/usr/bin/env bash
# Builds, starts the server stand-in (stubs/GameServer) and the host together on 127.0.0.1, and stops the
# server when the host ends. Usage: ./start.sh [port] [seconds]  (port: a free one if not given; seconds: run
# until Ctrl+C if not given).
set -euo pipefail
cd "$(dirname "$0")"

port="${1:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}"
seconds="${2:-0}"

# The host reads the server address from <streaming assets>/Server.ini: a copy of data/ points it at the port.
data="$(mktemp -d)"
cp -r data/. "$data/"

echo "Building..."
for project in stubs/GameServer/GameServer.csproj host/Host.csproj; do
    dotnet build "$project" -v q -nologo > "$data/build.log" || { cat "$data/build.log"; rm -rf "$data"; exit 1; }
done
sed -i "s/^Port=.*/Port=$port/" "$data/Server.ini"

dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll 127.0.0.1 "$port" > >(tee "$data/server.log") &
server=$!
trap 'kill "$server" 2>/dev/null; rm -rf "$data"' EXIT

until grep -q "listening" "$data/server.log" 2>/dev/null; do kill -0 "$server"; sleep 0.2; done

dotnet host/bin/Debug/net10.0/Host.dll --data "$data" --seconds "$seconds"
