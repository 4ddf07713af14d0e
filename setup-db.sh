#!/usr/bin/env bash
# Starts the local PostgreSQL server, creates the program's role and database (as in src/App.config)
# and loads the schema shipped with the program (src/schema.sql).
set -euo pipefail
cd "$(dirname "$0")"
if ! pg_lsclusters -h 2>/dev/null | grep -q online; then
  cluster=$(pg_lsclusters -h | awk 'NR==1{print $1" "$2}')
  if [ -z "$cluster" ]; then pg_createcluster 15 main; cluster="15 main"; fi
  pg_ctlcluster $cluster start
fi
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
psql_admin "-c \"SELECT 1 FROM pg_roles WHERE rolname='app'\"" | grep -q 1 ||
  psql_admin "-c \"CREATE ROLE app LOGIN SUPERUSER PASSWORD 'app'\""
psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname='app'\"" | grep -q 1 ||
  psql_admin "-c \"CREATE DATABASE app OWNER app\""
if [ -f src/schema.sql ]; then
  PGPASSWORD=app psql -h 127.0.0.1 -U app -d app -v ON_ERROR_STOP=1 -q -f src/schema.sql
fi
