#!/usr/bin/python3 -S
# Stand-in for the PDUs: the net-snmp pass program of one device. snmpd runs it for the
# subtree .1.3.6.1.4.1.17420 and it answers from the device's data file, read again for every
# request, so an edit of the file shows in the next answer.
#
#   pass.py DATAFILE                      pass_persist protocol on stdin/stdout (what snmpd runs:
#                                         the plain "pass" protocol is cached 30 s by snmpd)
#   pass.py DATAFILE -g OID               pass protocol, GET: prints OID, type, value, or nothing
#                                         for an unknown OID (snmpd answers noSuchName)
#   pass.py DATAFILE -n OID               GETNEXT: the next OID of the file in OID order
#   pass.py DATAFILE -s OID TYPE VALUE    SET: only an outlet's name (.1.2.9.n.20.0, string) and
#                                         limits (.1.2.9.n.15.0 / .16.0, integer); rewrites that
#                                         line of the data file; anything else is not-writable
#
# Data file: one "OID type value" a line (the value is the rest of the line), "#" comments.
import os
import re
import sys
import tempfile

ROOT = (1, 3, 6, 1, 4, 1, 17420)
WRITABLE = re.compile(r"^\.1\.3\.6\.1\.4\.1\.17420\.1\.2\.9\.[1-9][0-9]*\.(15|16|20)\.0$")
LINE = re.compile(r"^(\s*(\S+)\s+\S+)(\s*)(.*)$")


def norm(oid):
    return "." + oid.strip().strip(".")


def key(oid):
    try:
        return tuple(int(p) for p in oid.strip(".").split("."))
    except ValueError:
        return None


def load(path):
    """Returns {oid: (type, value)} from the data file."""
    data = {}
    with open(path, encoding="utf-8") as f:
        for line in f:
            line = line.rstrip("\r\n")
            if not line.strip() or line.lstrip().startswith("#"):
                continue
            parts = line.strip().split(None, 2)
            if len(parts) < 2:
                continue
            data[norm(parts[0])] = (parts[1], parts[2] if len(parts) > 2 else "")
    return data


def get(path, oid):
    """The (oid, type, value) of a GET, or None."""
    data = load(path)
    return (oid,) + data[oid] if oid in data else None


def getnext(path, oid):
    """The (oid, type, value) following oid in the enterprise subtree, or None."""
    data = load(path)
    k = key(oid) or ()
    after = sorted((key(o), o) for o in data if key(o) and key(o)[:len(ROOT)] == ROOT and key(o) > k)
    return (after[0][1],) + data[after[0][1]] if after else None


def octet_value(value):
    """snmpd hands a SET string over in quotes: string "text", or octet "e4 b8 ad" (hex)."""
    if len(value) >= 2 and value[0] == '"' and value[-1] == '"':
        value = value[1:-1]
    return value


def do_set(path, oid, typ, value):
    m = WRITABLE.match(oid)
    if not m:
        return "not-writable"
    want = "string" if m.group(1) == "20" else "integer"
    if want == "string" and typ == "octet":
        try:
            value = bytes(int(h, 16) for h in value.split()).decode("utf-8", "replace")
        except ValueError:
            return "wrong-value"
    elif typ != want:
        return "wrong-type"
    if "\n" in value or "\r" in value:
        return "wrong-value"
    if want == "integer":
        try:
            value = str(int(value))
        except ValueError:
            return "wrong-value"
    with open(path, encoding="utf-8") as f:
        lines = f.readlines()
    for i, line in enumerate(lines):
        if line.lstrip().startswith("#"):
            continue
        lm = LINE.match(line.rstrip("\r\n"))
        if lm and norm(lm.group(2)) == oid:
            end = line[len(line.rstrip("\r\n")):] or "\n"
            lines[i] = lm.group(1) + (lm.group(3) or " ") + value + end
            break
    else:
        return "not-writable"
    st = os.stat(path)
    fd, tmp = tempfile.mkstemp(prefix=".set-", dir=os.path.dirname(os.path.abspath(path)))
    try:
        with os.fdopen(fd, "w", encoding="utf-8") as f:
            f.writelines(lines)
        os.chmod(tmp, st.st_mode & 0o7777)
        try:
            os.chown(tmp, st.st_uid, st.st_gid)
        except OSError:
            pass
        os.replace(tmp, path)
    except Exception:
        if os.path.exists(tmp):
            os.unlink(tmp)
        return "commit-failed"
    return ""


def persist(path):
    """net-snmp pass_persist: PING, get/getnext + OID, set + OID + "type value"."""
    out = sys.stdout
    while True:
        cmd = sys.stdin.readline()
        if not cmd:
            return 0
        cmd = cmd.strip().lower()
        if cmd == "ping":
            out.write("PONG\n")
        elif cmd in ("get", "getnext"):
            oid = norm(sys.stdin.readline())
            try:
                r = get(path, oid) if cmd == "get" else getnext(path, oid)
            except Exception:
                r = None
            out.write("%s\n%s\n%s\n" % r if r else "NONE\n")
        elif cmd == "set":
            oid = norm(sys.stdin.readline())
            parts = sys.stdin.readline().rstrip("\r\n").split(" ", 1)
            try:
                err = do_set(path, oid, parts[0], octet_value(parts[1] if len(parts) > 1 else ""))
            except Exception:
                err = "commit-failed"
            out.write((err or "DONE") + "\n")
        elif cmd == "":
            continue
        else:
            out.write("NONE\n")
        out.flush()


def main(argv):
    for stream in (sys.stdin, sys.stdout):
        stream.reconfigure(encoding="utf-8", errors="replace")
    if len(argv) == 2:
        return persist(argv[1])
    if len(argv) < 4:
        sys.stderr.write("usage: pass.py DATAFILE [-g|-n OID | -s OID TYPE VALUE]\n")
        return 2
    path, op, oid = argv[1], argv[2], norm(argv[3])
    r = None
    if op == "-g":
        r = get(path, oid)
    elif op == "-n":
        r = getnext(path, oid)
    elif op == "-s" and len(argv) >= 5:
        err = do_set(path, oid, argv[4], " ".join(argv[5:]))
        if err:
            print(err)
    if r:
        print("%s\n%s\n%s" % r)
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv))
