#!/bin/bash
# Starts a local MariaDB where the connection string in src/Form1.cs points (127.0.0.1:3308, user root)
# and loads src/schema.sql. The data folder is $DB_DIR (default /tmp/galteza-db); the password is the one
# written in the connection string.
set -e
cd "$(dirname "$0")"
dir="${DB_DIR:-/tmp/galteza-db}"
pw=$(grep -o 'Pwd=[^;]*' src/Form1.cs | cut -d= -f2)
sock="$dir/mysqld.sock"
if [ ! -d "$dir" ]; then
  mariadb-install-db --no-defaults --auth-root-authentication-method=normal --datadir="$dir" --user=root >/dev/null
  fresh=1
fi
mariadbd --no-defaults --datadir="$dir" --user=root --port=3308 --bind-address=127.0.0.1 --socket="$sock" >"$dir.log" 2>&1 &
for i in $(seq 60); do mariadb-admin --no-defaults --socket="$sock" ping >/dev/null 2>&1 && break; sleep 1; done
if [ -n "$fresh" ]; then
  mariadb --no-defaults --socket="$sock" -uroot <<SQL
ALTER USER 'root'@'localhost' IDENTIFIED BY '$pw';
CREATE OR REPLACE USER 'root'@'127.0.0.1' IDENTIFIED BY '$pw';
GRANT ALL PRIVILEGES ON *.* TO 'root'@'127.0.0.1' WITH GRANT OPTION;
SQL
fi
mariadb --no-defaults --socket="$sock" -uroot -p"$pw" < src/schema.sql
echo "MariaDB listo en 127.0.0.1:3308"
