#!/usr/bin/env bash
# テスト用データベースを 127.0.0.1 で起動し、データベース drarono / ユーザー drarono（パスワード drarono）を作る。
set -e
# 表名の大文字小文字を区別しない（Windows の MySQL と同じ。README）。サーバーが起動時に読むので、書いてから（再）起動する。
printf '[mysqld]\nlower_case_table_names = 1\n' > /etc/mysql/mariadb.conf.d/60-drarono.cnf
service mariadb restart >/dev/null || service mysql restart >/dev/null
service postgresql start >/dev/null
for i in $(seq 1 30); do mysqladmin ping -uroot >/dev/null 2>&1 && break; sleep 1; done
mysql -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS drarono;
CREATE USER IF NOT EXISTS 'drarono'@'127.0.0.1' IDENTIFIED BY 'drarono';
CREATE USER IF NOT EXISTS 'drarono'@'localhost' IDENTIFIED BY 'drarono';
GRANT ALL ON drarono.* TO 'drarono'@'127.0.0.1';
GRANT ALL ON drarono.* TO 'drarono'@'localhost';
FLUSH PRIVILEGES;
SQL
for i in $(seq 1 30); do su postgres -c "pg_isready -q -h 127.0.0.1" && break; sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='drarono'\"" | grep -q 1 \
	|| su postgres -c "psql -c \"CREATE USER drarono PASSWORD 'drarono'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='drarono'\"" | grep -q 1 \
	|| su postgres -c "psql -c 'CREATE DATABASE drarono OWNER drarono'"
