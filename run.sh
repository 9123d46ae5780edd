#!/usr/bin/env bash
# Starts the game server stand-in on this machine, then the game in the Unity player stand-in.
# Usage: bash run.sh [SceneObject]   (default scene object: GameMng; e.g. AdsTest for the ad test screen)
set -euo pipefail
cd "$(dirname "$0")"
PORT="${GAME_SERVER_PORT:-5080}"
export GAME_SERVER_URL="http://127.0.0.1:$PORT/"
dotnet build -v q -nologo stubs/GameServer/GameServer.csproj >&2
dotnet build -v q -nologo Game.csproj >&2
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$PORT" >/dev/null 2>&1 </dev/null &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for _ in $(seq 100); do (echo >"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break; sleep 0.1; done
dotnet bin/Debug/net10.0/Game.dll "$@"
