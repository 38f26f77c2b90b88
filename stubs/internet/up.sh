#!/bin/sh
# Starts the local "internet" stand-in (internet.py): the HTTP proxy that plays every remote host WebM talks to, and
# the FTP server over the world's site folders. Creates the local CA and per-host certificates in state/ when absent
# and adds the CA to Mono's user trust store. Ports: PROXY_PORT (default 3128), FTP_PORT (default 2121).
set -e
cd "$(dirname "$0")"
PROXY_PORT=${PROXY_PORT:-3128}
FTP_PORT=${FTP_PORT:-2121}
PY=/usr/bin/python3
mkdir -p state/certs state/world
# Each CA gets a name of its own, so the CAs of several checkouts (or of a folder made anew) stand side by side in
# Mono's trust store, which keeps one certificate per name.
if [ ! -f state/ca.pem ] || [ ! -f state/ca.id ]; then
    id=$(openssl rand -hex 8)
    openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -keyout state/ca.key -out state/ca.pem \
        -subj "/CN=WebM internet stand-in CA $id" -addext "basicConstraints=critical,CA:TRUE" \
        -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
    echo "$id" >state/ca.id
    rm -f state/certs/*.pem
fi
[ -f state/leaf.key ] || openssl genrsa -out state/leaf.key 2048 2>/dev/null
for h in $($PY internet.py hosts); do
    [ -f "state/certs/$h.pem" ] && continue
    printf 'subjectAltName=DNS:%s\nbasicConstraints=CA:FALSE\nkeyUsage=digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' "$h" >state/certs/ext.cnf
    openssl req -new -key state/leaf.key -subj "/CN=$h" 2>/dev/null | openssl x509 -req -sha256 -days 825 \
        -CA state/ca.pem -CAkey state/ca.key -set_serial "0x$(openssl rand -hex 8)" -extfile state/certs/ext.cnf \
        -out "state/certs/$h.pem" 2>/dev/null
done
rm -f state/certs/ext.cnf
# cert-sync trusts exactly the list it is given, so every checkout's CA is kept in one shared bundle.
bundle="$HOME/.config/.mono/webm-stand-in-cas.pem"
mkdir -p "$(dirname "$bundle")"
grep -qF "$(sed -n 2p state/ca.pem)" "$bundle" 2>/dev/null || cat state/ca.pem >>"$bundle"
cert-sync --quiet --user "$bundle" >state/cert-sync.log 2>&1

answers() { $PY -c "import socket,sys; socket.create_connection(('127.0.0.1', int(sys.argv[1])), 1)" "$1" 2>/dev/null; }
start() { # name port
    if [ -f "state/$1.pid" ] && kill -0 "$(cat "state/$1.pid")" 2>/dev/null; then return; fi
    if answers "$2"; then echo "port $2 for the $1 is taken by another program" >&2; sh ./down.sh >/dev/null; exit 1; fi
    nohup $PY internet.py "$1" "$2" >"state/$1.log" 2>&1 &
    echo $! >"state/$1.pid"
}
start proxy "$PROXY_PORT"
start ftp "$FTP_PORT"
alive() { kill -0 "$(cat state/proxy.pid)" 2>/dev/null && kill -0 "$(cat state/ftp.pid)" 2>/dev/null; }
for i in $(seq 100); do
    alive && answers "$PROXY_PORT" && answers "$FTP_PORT" && break
    if [ "$i" = 100 ] || ! alive; then
        echo "internet stand-in did not start (port taken?), see $(pwd)/state/proxy.log and ftp.log" >&2
        sh ./down.sh >/dev/null
        exit 1
    fi
    sleep 0.1
done
$PY - "$PROXY_PORT" "$FTP_PORT" <<'PY'
import json, sys
a = json.load(open('data/accounts.json'))
print('internet stand-in up: HTTP proxy 127.0.0.1:%s (CA state/ca.pem), FTP server 127.0.0.1:%s' % tuple(sys.argv[1:]))
for g in a['google']:
    print('  Google account: %s  password: %s' % (g['email'], g['password']))
for f in a['ftp']:
    print('  FTP account:    %s  password: %s  server: 127.0.0.1:%s  folders: /<site host>, e.g. /www.example.com' % (f['user'], f['password'], sys.argv[2]))
PY
