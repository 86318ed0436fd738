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
# Installs mariadb-server from Debian's packages where it is missing, then starts a server of this run's own
# (a new data directory, a free port; stopped and removed on exit), loads db/mariadb/*.sql into a fresh
# database zenmenix and points DAO_MYSQL_CONNECTION at it.
if [ ! -x /usr/sbin/mariadbd ] || ! command -v mariadb-install-db >/dev/null || ! command -v mariadb >/dev/null; then
    apt-get update </dev/null
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server </dev/null
fi
MARIADB_DIR="$(mktemp -d /tmp/dao-mariadb.XXXXXX)"
MARIADB_PORT="$(free_port)"
MARIADB_OPTS=(--no-defaults --datadir="$MARIADB_DIR/data" --user="$(id -un)" --innodb-log-file-size=8M --innodb-buffer-pool-size=32M)
mariadb-install-db "${MARIADB_OPTS[@]}" --auth-root-authentication-method=normal --skip-test-db >"$MARIADB_DIR/install.log" 2>&1
(
    trap 'kill "$MARIADB_PID" 2>/dev/null; wait "$MARIADB_PID"; rm -rf "$MARIADB_DIR"' TERM
    /usr/sbin/mariadbd "${MARIADB_OPTS[@]}" --socket="$MARIADB_DIR/mysqld.sock" --port="$MARIADB_PORT" --bind-address=127.0.0.1 \
        --pid-file="$MARIADB_DIR/mysqld.pid" --log-error="$MARIADB_DIR/error.log" 2>>"$MARIADB_DIR/error.log" &
    MARIADB_PID=$!
    wait "$MARIADB_PID" || true
    rm -rf "$MARIADB_DIR"
) &
PIDS+=($!)
for _ in $(seq 1 300); do [ -S "$MARIADB_DIR/mysqld.sock" ] && break; sleep 0.2; done
[ -S "$MARIADB_DIR/mysqld.sock" ] || { cat "$MARIADB_DIR/error.log" >&2; exit 1; }
wait_port "$MARIADB_PORT"
mariadb --no-defaults --socket="$MARIADB_DIR/mysqld.sock" -uroot <<'SQL'
CREATE DATABASE zenmenix;
CREATE USER 'dao'@'localhost' IDENTIFIED BY 'dao';
CREATE USER 'dao'@'%' IDENTIFIED BY 'dao';
GRANT ALL ON zenmenix.* TO 'dao'@'localhost';
GRANT ALL ON zenmenix.* TO 'dao'@'%';
SQL
for f in db/mariadb/*.sql; do mariadb --no-defaults --socket="$MARIADB_DIR/mysqld.sock" -uroot zenmenix <"$f"; done
export DAO_MYSQL_CONNECTION="Server=127.0.0.1;Port=$MARIADB_PORT;Database=zenmenix;Uid=dao;Pwd=dao;SslMode=None;AllowPublicKeyRetrieval=true"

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
IMG_PORT="$(free_port)"
dotnet build stubs/ImageListStandIn/ImageListStandIn.csproj -c Release -o "$ROOT/stubs/ImageListStandIn/bin/out" -v q -nologo
dotnet "$ROOT/stubs/ImageListStandIn/bin/out/ImageListStandIn.dll" "$IMG_PORT" &
PIDS+=($!)
wait_port "$IMG_PORT"
export DAO_IMAGENES_ENDPOINT="http://127.0.0.1:$IMG_PORT/swListaImagenesJato.asmx"

dotnet test tests/DAO.Tests/DAO.Tests.csproj "$@"
