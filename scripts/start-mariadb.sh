#!/bin/bash
# Starts Debian's MariaDB on 127.0.0.1 without systemd (idempotent) and makes sure the
# project's database user kinect/kinect exists with all rights on database kinect.
set -e

DATADIR=/var/lib/mysql
LOG=/tmp/mariadb.log

answers() { mariadb-admin --protocol=socket -uroot ping >/dev/null 2>&1; }

if ! answers; then
    mkdir -p /run/mysqld && chown mysql /run/mysqld
    if [ ! -d "$DATADIR/mysql" ]; then
        mariadb-install-db --user=mysql --datadir="$DATADIR" >>"$LOG" 2>&1
    fi
    nohup setsid /usr/sbin/mariadbd --user=mysql --bind-address=127.0.0.1 >>"$LOG" 2>&1 < /dev/null &
    for _ in $(seq 1 60); do
        answers && break
        sleep 0.5
    done
    if ! answers; then
        echo "MariaDB did not start; see $LOG" >&2
        exit 1
    fi
fi

mariadb --protocol=socket -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS kinect;
CREATE USER IF NOT EXISTS 'kinect'@'127.0.0.1' IDENTIFIED BY 'kinect';
CREATE USER IF NOT EXISTS 'kinect'@'localhost' IDENTIFIED BY 'kinect';
GRANT ALL PRIVILEGES ON kinect.* TO 'kinect'@'127.0.0.1';
GRANT ALL PRIVILEGES ON kinect.* TO 'kinect'@'localhost';
FLUSH PRIVILEGES;
SQL
echo "MariaDB ready on 127.0.0.1:3306"
