#!/bin/sh
# Stand-in for Microsoft SQL Server (TDS server over PostgreSQL) for this project:
# starts the local PostgreSQL 15 and lets the local root user connect as "postgres" over the unix socket.
set -e
HBA=/etc/postgresql/15/main/pg_hba.conf
if grep -qE '^local\s+all\s+postgres\s+peer' "$HBA"; then
  sed -i -E 's/^local(\s+)all(\s+)postgres(\s+)peer/local\1all\2postgres\3trust/' "$HBA"
  pg_ctlcluster 15 main reload 2>/dev/null || true
fi
pg_lsclusters -h | grep -q '^15 *main .*online' || pg_ctlcluster 15 main start
