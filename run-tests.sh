#!/usr/bin/env bash
# Builds the library and runs every test. It first starts what the tests talk to:
# MariaDB (installed from Debian's packages where it is missing) and the stand-ins in stubs/.
set -euo pipefail
cd "$(dirname "$0")"
ROOT="$(pwd)"
PIDS=()
trap 'for p in "${PIDS[@]:-}"; do [ -n "$p" ] && kill "$p" 2>/dev/null || true; done' EXIT

free_port() { python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1",0)); print(s.getsockname()[1])'; }
wait_port() { for _ in $(seq 1 300); do (echo >"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.2; done; echo "nothing listens on port $1" >&2; return 1; }

# --- MariaDB (the ZenmeNix, Sigee and Torrinia DAOs) ---

# --- SQL Server stand-in (the DAOJ and BaseDatos DAOs) ---

# --- image-list SOAP stand-in (DaoVehiculosPaisano.F_ListadoImagenes) ---
IMG_PORT="$(free_port)"
dotnet build stubs/ImageListStandIn/ImageListStandIn.csproj -c Release -o "$ROOT/stubs/ImageListStandIn/bin/out" -v q -nologo
dotnet "$ROOT/stubs/ImageListStandIn/bin/out/ImageListStandIn.dll" "$IMG_PORT" &
PIDS+=($!)
wait_port "$IMG_PORT"
export DAO_IMAGENES_ENDPOINT="http://127.0.0.1:$IMG_PORT/swListaImagenesJato.asmx"

dotnet test tests/DAO.Tests/DAO.Tests.csproj "$@"
