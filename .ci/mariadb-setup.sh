#!/bin/sh
# Installs MariaDB when missing, starts it without systemd and creates the user that the
# MySQL tests use (tests/MySQL, settings DPAT_DB_SERVER/PORT/USER/PASSWORD, defaults
# localhost/3306/dpat/dpat). The user may create and drop schemas on this server.
set -e
DB_USER="${DPAT_DB_USER:-dpat}"
DB_PASSWORD="${DPAT_DB_PASSWORD:-dpat}"
SUDO=""
[ "$(id -u)" -ne 0 ] && SUDO=sudo

if ! command -v mysqld_safe >/dev/null 2>&1; then
    $SUDO apt-get update
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mariadb-server
fi

if ! $SUDO mariadb-admin ping >/dev/null 2>&1; then
    $SUDO mkdir -p /run/mysqld
    $SUDO chown mysql:mysql /run/mysqld
    $SUDO sh -c 'nohup setsid mysqld_safe --user=mysql >/tmp/mariadb.log 2>&1 &'
    i=0
    until $SUDO mariadb-admin ping >/dev/null 2>&1; do
        i=$((i + 1))
        if [ "$i" -gt 60 ]; then
            echo "MariaDB did not start, see /tmp/mariadb.log" >&2
            exit 1
        fi
        sleep 1
    done
fi

$SUDO mariadb <<SQL
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASSWORD';
GRANT ALL PRIVILEGES ON *.* TO '$DB_USER'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO '$DB_USER'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
echo "MariaDB is up; user $DB_USER on localhost"
