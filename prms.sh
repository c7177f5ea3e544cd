#!/usr/bin/env bash
# Readies this machine for PRMS (Debian's packages, MariaDB and the schema) and builds it, then
#   bash prms.sh test    runs the tests on their own database, prms_test
#   bash prms.sh start   opens the program on the database prms
# Run it as root: it installs packages and starts MariaDB.
set -eu
cd "$(dirname "$0")"

packages="mono-devel xvfb xauth mariadb-server odbc-mariadb unixodbc"
missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
# Access ignores the case of table names, and the SQL writes RoomConfig and RoomConFig.
conf=/etc/mysql/mariadb.conf.d/99-prms.cnf
if [ ! -f $conf ]; then
  printf '[mysqld]\nlower_case_table_names=1\n' > $conf
  service mariadb stop >/dev/null 2>&1 || true
fi
mysqladmin ping >/dev/null 2>&1 || service mariadb start

load() { mysql -e "CREATE DATABASE IF NOT EXISTS $1"; mysql "$1" < PRMS/Database/prms.sql; }

case "${1:-}" in
  test)
    mysql -e "DROP DATABASE IF EXISTS prms_test"
    load prms_test
    dotnet build tests/PrmsTests -c Release -v q --nologo
    runner=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
    timeout 1200 xvfb-run -a mono "$runner" tests/PrmsTests/bin/Release/net48/PrmsTests.dll -parallel none ;;
  start)
    load prms
    dotnet build PrmsUi -c Release -v q --nologo
    cd PrmsUi/bin/Release/net48
    if [ -n "${DISPLAY:-}" ]; then mono PrmsUi.exe; else xvfb-run -a mono PrmsUi.exe; fi ;;
  *) echo "usage: bash prms.sh test|start"; exit 2 ;;
esac
