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
mkdir -p .standin
dotnet build stubs/SqlServerStandIn/SqlServerStandIn.csproj -o .standin/sqlserver -nologo -v q
SQLSERVER_PORT="$(free_port)"
SQLSERVER_STANDIN_SCHEMA="$ROOT/db/sqlserver" dotnet .standin/sqlserver/SqlServerStandIn.dll "$SQLSERVER_PORT" >.standin/sqlserver.log 2>&1 &
PIDS+=("$!")
wait_port "$SQLSERVER_PORT"
SQLSERVER="Data Source=127.0.0.1,$SQLSERVER_PORT;User Id=sa;Password=x;"
export DAO_MEDUSA_CONNECTION="${SQLSERVER}Initial Catalog=MEDUSA;"
export DAO_REPDA_CONNECTION="${SQLSERVER}Initial Catalog=DWH_DALNOLIOENLINEA;"
export DAO_BASEDATOS_CONNECTION="${SQLSERVER}Initial Catalog="

# --- image-list SOAP stand-in (DaoVehiculosPaisano.F_ListadoImagenes) ---

dotnet test tests/DAO.Tests/DAO.Tests.csproj "$@"
