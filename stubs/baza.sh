#!/usr/bin/env bash
# Stand-in for the host's database server: starts PostgreSQL if it is down, creates the role and
# the database named by the connection settings' defaults (src/App.config) and loads baza.sql afresh.
set -euo pipefail
cd "$(dirname "$0")"
ustawienie() { grep -A1 "name=\"$1\"" ../src/App.config | sed -n 's:.*<value>\(.*\)</value>.*:\1:p'; }
baza=$(ustawienie db); uzytkownik=$(ustawienie user); haslo=$(ustawienie pass)
jako_postgres() { runuser -u postgres -- "$@"; }
# A socket lock left by a server that ended without cleaning up (its pid may now be another process's) stops the start.
pg_isready -q -h localhost || { for zamek in /var/run/postgresql/.s.PGSQL.*.lock; do
  grep -qsw postgres "/proc/$(head -1 "$zamek" 2>/dev/null)/cmdline" || rm -f "$zamek"; done; service postgresql start; }
for i in $(seq 30); do pg_isready -q -h localhost && break; sleep 1; done
jako_postgres psql -q -v ON_ERROR_STOP=1 -v baza="$baza" -v uzytkownik="$uzytkownik" -v haslo="$haslo" <<'SQL'
SET client_min_messages TO warning;
SELECT NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'uzytkownik') AS brak_roli \gset
\if :brak_roli
CREATE ROLE :"uzytkownik" LOGIN PASSWORD :'haslo';
\endif
DROP DATABASE IF EXISTS :"baza" WITH (FORCE);
CREATE DATABASE :"baza" OWNER :"uzytkownik" ENCODING 'UTF8' TEMPLATE template0;
SQL
PGPASSWORD="$haslo" psql -q -v ON_ERROR_STOP=1 -h localhost -U "$uzytkownik" -d "$baza" -f baza.sql
