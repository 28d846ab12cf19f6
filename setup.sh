#!/bin/bash
# Installs what the station needs from Debian's packages, starts PostgreSQL and loads the schema.
# Safe to run again.
set -e
cd "$(dirname "$0")"

missing=""
for package in mono-complete mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s $package 2>/dev/null | grep -q "install ok installed" || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

cluster=$(pg_lsclusters -h | head -1 | cut -d' ' -f1,2)
pg_ctlcluster $cluster status >/dev/null || pg_ctlcluster $cluster start

# The role and database that the TimeStation connection string names.
admin() { runuser -u postgres -- psql -qtA -c "$1"; }
[ "$(admin "SELECT 1 FROM pg_roles WHERE rolname = 'timestation'")" = 1 ] ||
    admin "CREATE ROLE timestation LOGIN PASSWORD 'timestation'"
[ "$(admin "SELECT 1 FROM pg_database WHERE datname = 'timestation'")" = 1 ] ||
    admin "CREATE DATABASE timestation OWNER timestation"
PGPASSWORD=timestation PGOPTIONS="-c client_min_messages=warning" \
    psql -q -h 127.0.0.1 -U timestation -d timestation -v ON_ERROR_STOP=1 -f App_Data/timestation.sql
