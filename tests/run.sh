#!/usr/bin/env bash
# Instala y arranca MariaDB cuando falta, prepara la base midanix y corre las pruebas.
set -euo pipefail
cd "$(dirname "$0")/.."
if [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS midanix;
CREATE USER IF NOT EXISTS 'midanix'@'localhost' IDENTIFIED BY 'midanix';
GRANT ALL ON midanix.* TO 'midanix'@'localhost';"
dotnet test tests/Utils.Tests
