#!/bin/sh
# Starts the stand-ins the programs use on this machine, each on loopback:
#   the PDUs (pdu-device/, Debian snmpd on 127.0.0.2, 127.0.0.3, ...),
#   the mail server (Debian's aiosmtpd on 127.0.0.1:25, one file per message in $PDU_MAIL_DIR),
#   MariaDB (the real server) with the database "pdu" (user pdu, password pdu) and its tables,
#   the SQL Server stand-in (sqlserver/, a TDS server over SQLite on 127.0.0.1:1433, files in
#   $PDU_MSSQL_DIR) with the database "pdu" and its tables.
# Running it again leaves what already runs alone.
set -eu
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(dirname "$HERE")
MAIL=${PDU_MAIL_DIR:-/tmp/pdu-mail}

"$HERE/pdu-device/start.sh"

if ! pgrep -f "aiosmtpd.*127.0.0.1:25" >/dev/null; then
    mkdir -p "$MAIL/new" "$MAIL/cur" "$MAIL/tmp"
    nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$MAIL" >/tmp/pdu-mail.log 2>&1 &
fi

service mariadb start >/dev/null
mysql <<SQL
CREATE DATABASE IF NOT EXISTS pdu;
CREATE USER IF NOT EXISTS 'pdu'@'localhost' IDENTIFIED BY 'pdu';
CREATE USER IF NOT EXISTS 'pdu'@'127.0.0.1' IDENTIFIED BY 'pdu';
GRANT ALL ON \`pdu%\`.* TO 'pdu'@'localhost';
GRANT ALL ON \`pdu%\`.* TO 'pdu'@'127.0.0.1';
SQL
mysql pdu < "$ROOT/WindowsFormsApplication2/sql/mysql.sql"

# The SQL Server stand-in runs from a copy of its build, so a rebuild does not rewrite the file under it.
MSSQL_EXE="$HERE/sqlserver/bin/Debug/net48/SqlServerStandIn.exe"
MSSQL_RUN=/tmp/pdu-mssql-run
if [ ! -f "$MSSQL_EXE" ]; then
    dotnet build "$HERE/sqlserver/SqlServerStandIn.csproj" >/tmp/pdu-mssql-build.log 2>&1 || { cat /tmp/pdu-mssql-build.log; exit 1; }
fi
if ! pgrep -f "$MSSQL_RUN/SqlServerStandIn.exe" >/dev/null; then
    mkdir -p "$MSSQL_RUN"
    cp "$MSSQL_EXE" "$MSSQL_RUN/"
    nohup mono "$MSSQL_RUN/SqlServerStandIn.exe" >/tmp/pdu-mssql.log 2>&1 &
fi
mono "$MSSQL_EXE" --script pdu "$ROOT/WindowsFormsApplication2/sql/mssql.sql"
