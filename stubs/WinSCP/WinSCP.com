#!/usr/bin/python3
# Stand-in for the WinSCP console (WinSCP.com) as Cynobex's Sync drives it, one command a line on stdin:
#   open proto://host[:port]   (then the user name and the password, one line each)
#   sync [-delete] [-preview] remote|local|both "local dir" "remote dir" -filemask="include|exclude"
#   close
# The work is handed on to lftp (Debian package lftp): remote uploads, local downloads, both does
# each; only new and newer files go and permissions are left alone, as WinSCP's defaults. -preview
# is lftp's dry run, -delete drops files the source side lacks (ignored in both mode, as WinSCP
# does). The masks (; or , between them, a directory mask ends in /) become lftp's --include-glob
# and --exclude-glob.
import os, subprocess, sys

def words(line):
    # WinSCP's quoting: "..." groups, "" inside quotes is one quote, -switch="..." loses its quotes.
    out, cur, quoted, has, i = [], "", False, False, 0
    while i < len(line):
        c = line[i]
        if c == '"':
            if quoted and line[i + 1:i + 2] == '"':
                cur += '"'
                i += 1
            else:
                quoted, has = not quoted, True
        elif c == ' ' and not quoted:
            if cur or has:
                out.append(cur)
            cur, has = "", False
        else:
            cur += c
        i += 1
    if cur or has:
        out.append(cur)
    return out

def q(s):
    return '"' + s.replace('\\', '\\\\').replace('"', '\\"') + '"'

def lftp(session, commands):
    url, user, password = session
    scheme, rest = url.split("://", 1)
    scheme = {"scp": "fish"}.get(scheme, scheme)
    script = "set net:max-retries 1; set net:timeout 15; set ftp:ssl-allow %s; open --env-password -u %s %s; %s" % (
        "no" if scheme == "ftp" else "yes", q(user), q(scheme + "://" + rest), commands)
    r = subprocess.run(["lftp", "-c", script], env=dict(os.environ, LFTP_PASSWORD=password),
                       stdout=subprocess.PIPE, stderr=subprocess.STDOUT, text=True)
    for l in r.stdout.splitlines():
        print(l[4:] if l.startswith("cd: ") else l)
    return r.returncode == 0

def sync(session, args):
    switches = [a for a in args if a.startswith("-")]
    mode, local, remote = [a for a in args if not a.startswith("-")]
    mask = next((s.split("=", 1)[1] for s in switches if s.startswith("-filemask=")), "")
    include, _, exclude = mask.partition("|")
    opts = "-n --no-perms"
    for m in include.replace(",", ";").split(";"):
        if m.strip():
            opts += " --include-glob " + q(m.strip())
    for m in exclude.replace(",", ";").split(";"):
        if m.strip():
            opts += " --exclude-glob " + q(m.strip())
    opts += " --dry-run" if "-preview" in switches else " -v"
    if "-delete" in switches and mode != "both":
        opts += " --delete"
    up = "mirror -R %s %s %s" % (opts, q(local), q(remote))
    down = "mirror %s %s %s" % (opts, q(remote), q(local))
    if mode == "both":
        print("Local '%s' <= => Remote '%s'" % (local, remote))
        return lftp(session, up + "; " + down)
    print("Local '%s' %s Remote '%s'" % (local, "=>" if mode == "remote" else "<=", remote))
    return lftp(session, up if mode == "remote" else down)

session, ok = None, True
lines = iter(sys.stdin.read().splitlines())
for line in lines:
    args = words(line.strip())
    if not args:
        continue
    print("winscp> " + line.strip(), flush=True)
    if args[0] == "open":
        print("Username: ", end="")
        user = next(lines, "")
        print(user.strip())
        print("Password: ")
        session = (args[1], user.strip(), next(lines, ""))
        print("Connecting to host...", flush=True)
        if lftp(session, "cd ."):
            print("Session started.")
            print("Active session: [1] %s@%s" % (session[1], args[1].split("://", 1)[-1]))
        else:
            print("Connection failed.")
            session, ok = None, False
    elif args[0] == "close" or args[0] == "exit":
        if session:
            print("Session '%s@%s' closed." % (session[1], session[0].split("://", 1)[-1]))
        session = None
        if args[0] == "exit":
            break
    elif args[0] == "sync":
        if session is None:
            print("No session.")
            ok = False
        else:
            ok = sync(session, args[1:]) and ok
    else:
        print("Unknown command '%s'." % args[0])
        ok = False
    sys.stdout.flush()
sys.exit(0 if ok else 1)
