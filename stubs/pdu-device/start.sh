#!/bin/sh
# Stand-in for the PDUs: one Debian snmpd per device, each on its own loopback address,
# UDP 161, community "public". Every file devices/<address>.txt is one device; its
# enterprise subtree .1.3.6.1.4.1.17420 is answered by pass.py from that file (as a
# pass_persist program: snmpd keeps plain "pass" answers for 30 s, which would hide edits).
#
#   start.sh [start] [ADDRESS...]   start all devices (or the ones named)
#   start.sh stop [ADDRESS...]      stop all devices (or the ones named); stop.sh does the same
#   start.sh restart [ADDRESS...]
#   start.sh status
#
# Environment:
#   PDU_DEVICE_DATA  folder of the data files (default: devices/ next to this script)
#   PDU_DEVICE_RUN   run folder: per device snmpd.conf, pid file, log, state (default /tmp/pdu-device)
set -eu

HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${PDU_DEVICE_DATA:-$HERE/devices}
RUN=${PDU_DEVICE_RUN:-/tmp/pdu-device}
SNMPD=/usr/sbin/snmpd
PY=/usr/bin/python3
ENT=.1.3.6.1.4.1.17420

DATA=$(cd "$DATA" && pwd)
mkdir -p "$RUN"
RUN=$(cd "$RUN" && pwd)

addresses() {
    for f in "$DATA"/*.txt; do
        [ -e "$f" ] || continue
        basename "$f" .txt
    done
}

# Value of a system-group line of the data file, or $3 when the file has none.
sysvalue() {
    v=$("$PY" -S "$HERE/pass.py" "$1" -g "$2" | sed -n 3p)
    [ -n "$v" ] && printf '%s\n' "$v" || printf '%s\n' "$3"
}

# Prints the pid of the device's snmpd if it runs.
running() {
    pidfile=$RUN/$1/snmpd.pid
    [ -f "$pidfile" ] || return 1
    pid=$(cat "$pidfile" 2>/dev/null) || return 1
    [ -n "$pid" ] && [ -r "/proc/$pid/cmdline" ] || return 1
    tr '\0' ' ' < "/proc/$pid/cmdline" | grep -qF "$RUN/$1/snmpd.conf" || return 1
    echo "$pid"
}

start_one() {
    ip=$1
    file=$DATA/$ip.txt
    dir=$RUN/$ip
    if [ ! -f "$file" ]; then
        echo "no data file $file" >&2
        return 1
    fi
    if pid=$(running "$ip"); then
        echo "$ip: already running (pid $pid)"
        return 0
    fi
    mkdir -p "$dir/state"
    rm -f "$dir/snmpd.pid"
    cat > "$dir/snmpd.conf" <<EOF
# snmpd.conf of the stand-in PDU at $ip, written by start.sh from $file
[snmp] persistentDir $dir/state
agentaddress udp:$ip:161

# community public: reads everything (as "rocommunity public") and writes only the outlet
# table, where pass.py takes an outlet's name and limits. Spelt out in VACM terms, because
# "rocommunity public" with "rwcommunity public" would let the first line win for both.
view all included .1
view outlets included $ENT.1.2.9
com2sec pdu default public
group pdu v1 pdu
group pdu v2c pdu
access pdu "" any noauth exact all outlets none

sysName $(sysvalue "$file" .1.3.6.1.2.1.1.5.0 "PDU $ip")
sysDescr $(sysvalue "$file" .1.3.6.1.2.1.1.1.0 "PDU")
sysContact $(sysvalue "$file" .1.3.6.1.2.1.1.4.0 "admin")
sysLocation $(sysvalue "$file" .1.3.6.1.2.1.1.6.0 "rack")
sysObjectID $ENT

pass_persist $ENT $PY -S $HERE/pass.py $file
EOF
    : > "$dir/snmpd.log"
    SNMP_PERSISTENT_DIR=$dir/state MIBS= \
        "$SNMPD" -C -c "$dir/snmpd.conf" -p "$dir/snmpd.pid" -Lf "$dir/snmpd.log"
    i=0
    while [ $i -lt 50 ]; do
        if pid=$(running "$ip") && grep -q "NET-SNMP version" "$dir/snmpd.log"; then
            echo "$ip: started (pid $pid, log $dir/snmpd.log)"
            return 0
        fi
        grep -q "Server Exiting" "$dir/snmpd.log" && break
        sleep 0.1
        i=$((i + 1))
    done
    echo "$ip: snmpd did not start; see $dir/snmpd.log:" >&2
    cat "$dir/snmpd.log" >&2
    return 1
}

stop_one() {
    ip=$1
    if ! pid=$(running "$ip"); then
        echo "$ip: not running"
        rm -f "$RUN/$ip/snmpd.pid"
        return 0
    fi
    kill "$pid"
    i=0
    while [ -d "/proc/$pid" ] && [ $i -lt 50 ]; do
        sleep 0.1
        i=$((i + 1))
    done
    [ -d "/proc/$pid" ] && kill -9 "$pid"
    rm -f "$RUN/$ip/snmpd.pid"
    echo "$ip: stopped"
}

cmd=start
case "${1:-}" in
    start|stop|restart|status) cmd=$1; shift ;;
esac
if [ $# -gt 0 ]; then
    list=$*
elif [ "$cmd" = start ]; then
    list=$(addresses)
else
    # the devices of the data folder, and any other one still running from the run folder
    list=$( (addresses; for p in "$RUN"/*/snmpd.pid; do [ -e "$p" ] && basename "$(dirname "$p")"; done) | sort -u)
fi

rc=0
for ip in $list; do
    case $cmd in
        start) start_one "$ip" || rc=1 ;;
        stop) stop_one "$ip" ;;
        restart) stop_one "$ip"; start_one "$ip" || rc=1 ;;
        status)
            if pid=$(running "$ip"); then echo "$ip: running (pid $pid)"; else echo "$ip: stopped"; fi ;;
    esac
done
exit $rc
