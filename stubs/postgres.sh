#!/usr/bin/env bash
# Starts this machine's PostgreSQL 15 (cluster 15/main) that stands in for the SQL Server and
# Firebird servers, sets the password the settings use, and loads each stubs/products/<name>.sql
# into its own database velvelix_<name> (created anew each time).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
password="${VELVELIX_PG_PASSWORD:-velveLix#PG}"

if ! pg_lsclusters -h | grep -q '^15 \+main .* online'; then
    pg_ctlcluster 15 main start
fi
for i in $(seq 1 30); do
    su postgres -c "pg_isready -q -h 127.0.0.1 -p 5432" && break
    sleep 1
done


# The password and the database names reach the SQL as psql variables.
runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q -v pw="$password" <<'SQL'
ALTER USER postgres PASSWORD :'pw';
SQL

# With names as arguments (ucz sklad ...) only those products are loaded.
if [ $# -gt 0 ]; then sqls=(); for name in "$@"; do sqls+=("$here/products/$name.sql"); done; else sqls=("$here"/products/*.sql); fi
for sql in "${sqls[@]}"; do
    [ -e "$sql" ] || continue
    db="velvelix_$(basename "$sql" .sql)"
    runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q -v db="$db" <<'SQL'
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
CREATE DATABASE :"db";
SQL
    runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q -o /dev/null -d "$db" -f - < "$sql"
done
