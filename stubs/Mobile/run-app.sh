#!/usr/bin/env bash
# Starts the shop app here: the shop server stand-in (stubs/ShopServer) on 127.0.0.1, then the app in its
# host stand-in (stubs/Mobile/Host), which writes each page it shows. Stops the server when the host ends
# (Ctrl+C, or after --seconds N). Arguments go to the host; SHOP_SERVER_PORT sets the port (default 5080);
# the server's own log goes to $TMPDIR/shop-server.log.
set -euo pipefail
cd "$(dirname "$0")/../.."
port="${SHOP_SERVER_PORT:-5080}"
log="${TMPDIR:-/tmp}/shop-server.log"
dotnet build stubs/ShopServer/ShopServer.csproj -nologo -v q
dotnet build stubs/Mobile/Host/QualaLin.Host.csproj -nologo -v q
dotnet stubs/ShopServer/bin/Debug/net10.0/ShopServer.dll --urls "http://127.0.0.1:$port" >"$log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null || true' EXIT
for _ in $(seq 1 150); do
  grep -q "Now listening" "$log" 2>/dev/null && break
  kill -0 "$server" 2>/dev/null || { cat "$log"; exit 1; }
  sleep 0.2
done
dotnet stubs/Mobile/Host/bin/Debug/net10.0/QualaLin.Host.dll --server "http://127.0.0.1:$port/" "$@"
