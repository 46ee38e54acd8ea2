#!/usr/bin/env bash
# Installs MariaDB from Debian's packages when it is missing, starts it, creates the database
# (default: misc, as Config/MiscServer.exe.xml names it) and its user misc/misc, and loads
# schema.sql, then any further SQL files given.   Usage: setup.sh [database] [file.sql ...]
set -euo pipefail
db=${1:-misc}
shift $(( $# > 0 ? 1 : 0 ))
here=$(cd "$(dirname "$0")" && pwd)

if ! command -v mariadbd >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
fi

mariadb <<SQL
CREATE DATABASE IF NOT EXISTS \`$db\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'misc'@'localhost' IDENTIFIED BY 'misc';
CREATE USER IF NOT EXISTS 'misc'@'127.0.0.1' IDENTIFIED BY 'misc';
GRANT ALL ON \`$db\`.* TO 'misc'@'localhost';
GRANT ALL ON \`$db\`.* TO 'misc'@'127.0.0.1';
SQL
mariadb --default-character-set=utf8mb4 "$db" < "$here/schema.sql"
for file in "$@"; do
    mariadb --default-character-set=utf8mb4 "$db" < "$file"
done
