#!/usr/bin/env bash
# Starts MariaDB and the SQL Server stand-in (stubs/SqlServer) when they are not running, then
# loads db/schema.sql and db/seed.sql into a new database:
#   bash db/setup.sh [database] [--new]
# A database that exists already is kept, unless --new asks for it to be made again.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
database=${1:-WMS}
fresh=${2:-}
state=${WMS_DB_STATE:-$root/.db}     # MariaDB's data, socket and logs; not tracked
port=${WMS_SQL_PORT:-14330}          # the port that the connection strings name
login=sa
password=Wms_2026                    # the password that the connection strings name
socket=$state/mariadb.sock
mkdir -p "$state"

if ! mariadb-admin --socket="$socket" -uroot ping >/dev/null 2>&1; then
    if [ ! -d "$state/data/mysql" ]; then
        mariadb-install-db --datadir="$state/data" --user="$(whoami)" --auth-root-authentication-method=normal \
            --lower-case-table-names=1 --skip-test-db >"$state/install.log" 2>&1
    fi
    setsid mariadbd --no-defaults --datadir="$state/data" --socket="$socket" --skip-networking --user="$(whoami)" \
        --pid-file="$state/mariadb.pid" --lower-case-table-names=1 --character-set-server=utf8mb4 \
        --collation-server=utf8mb4_general_ci --log-error="$state/mariadb.log" </dev/null >/dev/null 2>&1 &
    for _ in $(seq 60); do
        mariadb-admin --socket="$socket" -uroot ping >/dev/null 2>&1 && break
        sleep 0.5
    done
    mariadb --socket="$socket" -uroot -e "CREATE USER IF NOT EXISTS '$login'@'localhost' IDENTIFIED BY '$password';
        GRANT ALL PRIVILEGES ON *.* TO '$login'@'localhost' WITH GRANT OPTION;"
fi

standin=$root/bin/SqlServer/SqlServer.dll
[ -f "$standin" ] || dotnet build "$root/stubs/SqlServer/SqlServer.csproj" -nologo -v q
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    setsid dotnet "$standin" serve --port "$port" --mariadb "Server=$socket;Protocol=Unix" \
        </dev/null >"$state/sqlserver.log" 2>&1 &
    for _ in $(seq 60); do
        (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
        sleep 0.5
    done
fi

if [ "$fresh" != "--new" ] && [ -n "$(mariadb --socket="$socket" -uroot -N -e "SHOW DATABASES LIKE '$database'")" ]; then
    exit 0
fi
dotnet "$standin" load --mariadb "Server=$socket;Protocol=Unix;User ID=root" --database "$database" \
    "$root/db/schema.sql" "$root/db/seed.sql"
