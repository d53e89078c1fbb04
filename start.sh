#!/usr/bin/env bash
# Starts CommonService on a Debian machine: MariaDB (the Oracle stand-in), the site and the stand-in
# servers under fastcgi-mono-server4, nginx on http://127.0.0.1:8080/.
# ./start.sh       build and start (again, when it runs already)
# ./start.sh test  the same, then run the tests
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
# var/ is the site's working folder: Windows paths such as d:\PLB_Trace\sqlTraceLog.txt are plain names
# inside it. No MONO_IOMAP: Mono 6.8 maps a file's backslashes to folders, but not a new folder's, nor
# FileInfo.Exists, so the code's folder-then-file paths would break under it.
mkdir -p var

if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mariadb >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light mariadb-server
fi

# MariaDB: table names as Oracle takes them, whatever their case
printf '[mysqld]\nlower_case_table_names=1\nbind-address=127.0.0.1\n' > /etc/mysql/mariadb.conf.d/99-commonservice.cnf
if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
elif [ "$(mariadb -N -e 'select @@lower_case_table_names')" != 1 ]; then
    service mariadb restart
fi
mariadb -e "CREATE USER IF NOT EXISTS 'ng'@'127.0.0.1' IDENTIFIED BY 'ng';
    CREATE USER IF NOT EXISTS 'ng'@'localhost' IDENTIFIED BY 'ng';
    GRANT ALL ON \`ng%\`.* TO 'ng'@'127.0.0.1';
    GRANT ALL ON \`ng%\`.* TO 'ng'@'localhost';
    CREATE DATABASE IF NOT EXISTS ng0001;"
for sql in stubs/oracle.sql stubs/platform.sql db/schema.sql; do
    mariadb ng0001 < "$sql"
done

# The site looks up PsoftConfig\PsoftComData.xml under its root by a Windows path, here a file name
ln -sfn PsoftConfig/PsoftComData.xml 'src/PsoftConfig\PsoftComData.xml'
dotnet build src/CommonService.csproj -nologo -v q
dotnet build stubs/Services/Services.csproj -nologo -v q

pkill -9 -f fastcgi-mono-server4 && while pgrep -f fastcgi-mono-server4 >/dev/null; do sleep 0.2; done
rm -f /tmp/commonservice-fastcgi.sock
(cd var && exec fastcgi-mono-server4 /socket=unix:/tmp/commonservice-fastcgi.sock \
    "/applications=/:$root/src/,/stubs:$root/stubs/Services/" < /dev/null > fastcgi.log 2>&1) &
pkill -f "nginx -p .* -c .*/nginx.conf" && sleep 1 || true
nginx -p "$root/var/" -c "$root/nginx.conf"

for i in $(seq 1 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/BrinotiaLbService.asmx && break
    sleep 1
done
echo "CommonService: http://127.0.0.1:8080/"

if [ "${1:-}" = test ]; then
    dotnet test tests/Tests.csproj -nologo
fi
