#!/usr/bin/env bash
# Installs PostgreSQL when it is missing, starts it until it answers, creates the test database, then builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
# A server that was just killed can still look like it runs: start it until it answers.
for attempt in 1 2 3 4 5 6 7 8 9 10; do
    pg_isready -q && break
    pg_ctlcluster "$version" main start || true
    sleep 1
done
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'pegasus'\"" | grep -q 1 || su postgres -c "createdb pegasus"

dotnet test tests
