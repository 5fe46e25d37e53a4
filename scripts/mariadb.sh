#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1 if it is not running, and makes the program's database user
# (secondopinion / secondopinion, as Web.config and the tests use it).
# Table names are stored and compared in lower case (lower_case_table_names=1), as on the server the
# code's SQL was written for: a server running without it is restarted with it.
set -eu
if mysqladmin ping --silent >/dev/null 2>&1 && [ "$(mysql -uroot -N -e 'SELECT @@lower_case_table_names')" = 0 ]; then
  mysqladmin -uroot shutdown
  for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 || break; sleep 1; done
fi
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (setsid mysqld_safe --bind-address=127.0.0.1 --lower-case-table-names=1 >/dev/null 2>&1 &)
  for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
# MySql.Data 6.9 cannot read MariaDB's NULL collation ids or the utf8mb3 name: the server hides them.
mysql -uroot <<'SQL'
SET GLOBAL old_mode='UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS';
CREATE USER IF NOT EXISTS 'secondopinion'@'localhost' IDENTIFIED BY 'secondopinion';
CREATE USER IF NOT EXISTS 'secondopinion'@'127.0.0.1' IDENTIFIED BY 'secondopinion';
GRANT ALL PRIVILEGES ON *.* TO 'secondopinion'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO 'secondopinion'@'127.0.0.1';
SQL
