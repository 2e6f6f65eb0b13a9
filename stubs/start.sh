#!/bin/sh
# Starts the stand-ins the programs use on this machine, each on loopback:
#   the PDUs (pdu-device/, Debian snmpd on 127.0.0.2, 127.0.0.3, ...),
#   the mail server (Debian's aiosmtpd on 127.0.0.1:25, one file per message in $PDU_MAIL_DIR),
#   MariaDB (the real server) with the database "pdu" (user pdu, password pdu) and its tables.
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
mysql pdu < "$ROOT/002_WindowsFormsApplication2/sql/mysql.sql"
