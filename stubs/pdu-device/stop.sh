#!/bin/sh
# Stand-in for the PDUs: stops the devices' snmpd instances started by start.sh.
#   stop.sh              stop all devices
#   stop.sh ADDRESS...   stop only these (the device then gives no answer, as an unreachable PDU)
exec "$(dirname "$0")/start.sh" stop "$@"
