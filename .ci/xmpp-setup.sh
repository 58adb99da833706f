#!/usr/bin/env bash
# The chat test's XMPP server: prosody from Debian on 127.0.0.1:5222 for the domain chat.local (rooms on
# muc.chat.local), STARTTLS with a certificate signed by a local test CA that is added to the machine's trust store
# (update-ca-certificates), so the chat client's certificate check passes as it is; the CA is limited to chat.local
# names and its key is dropped after signing. Needs root (apt, the trust store).
# Idempotent: a second run keeps the CA and the certificate and only restarts the server when it is down.
# Prints the config file; prosodyctl --config <it> register <user> chat.local <password> adds accounts.
set -euo pipefail
DIR=/var/lib/phoenix-xmpp
CA_IN_STORE=/usr/local/share/ca-certificates/phoenix-xmpp-test-ca.crt
CONFIG="$DIR/prosody.cfg.lua"

command -v prosody >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq prosody >/dev/null; }
command -v openssl >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssl >/dev/null; }
command -v update-ca-certificates >/dev/null || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq ca-certificates >/dev/null; }

mkdir -p "$DIR/data" "$DIR/certs"
if [ ! -f "$DIR/certs/chat.local.crt" ] || [ ! -f "$CA_IN_STORE" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=Phoenix chat test CA" \
        -addext "basicConstraints=critical,CA:TRUE,pathlen:0" -addext "keyUsage=critical,keyCertSign,cRLSign" \
        -addext "nameConstraints=critical,permitted;DNS:chat.local,permitted;DNS:muc.chat.local" \
        -keyout "$DIR/certs/ca.key" -out "$DIR/certs/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=chat.local" -keyout "$DIR/certs/chat.local.key" -out "$DIR/certs/chat.local.csr" 2>/dev/null
    printf 'basicConstraints=CA:FALSE\nkeyUsage=critical,digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\nsubjectAltName=DNS:chat.local,DNS:muc.chat.local\n' > "$DIR/certs/server.ext"
    openssl x509 -req -days 365 -in "$DIR/certs/chat.local.csr" -CA "$DIR/certs/ca.crt" -CAkey "$DIR/certs/ca.key" -CAcreateserial \
        -extfile "$DIR/certs/server.ext" -out "$DIR/certs/chat.local.crt" 2>/dev/null
    # The CA signs this one certificate and only names under chat.local; its key is not kept.
    rm -f "$DIR/certs/ca.key" "$DIR/certs/ca.srl" "$DIR/certs/chat.local.csr"
    cp "$DIR/certs/ca.crt" "$CA_IN_STORE"
    update-ca-certificates >/dev/null
fi

cat > "$CONFIG" <<CFG
-- Written by .ci/xmpp-setup.sh: the chat test's server, on the loopback address only.
interfaces = { "127.0.0.1" }
c2s_ports = { 5222 }
c2s_require_encryption = true
authentication = "internal_hashed"
data_path = "$DIR/data"
pidfile = "$DIR/prosody.pid"
log = { info = "$DIR/prosody.log"; error = "$DIR/prosody.err" }
modules_enabled = { "disco"; "saslauth"; "tls"; "ping"; "posix" }
modules_disabled = { "s2s" }
s2s_ports = { }
VirtualHost "chat.local"
    ssl = { certificate = "$DIR/certs/chat.local.crt"; key = "$DIR/certs/chat.local.key" }
Component "muc.chat.local" "muc"
    ssl = { certificate = "$DIR/certs/chat.local.crt"; key = "$DIR/certs/chat.local.key" }
CFG
chown -R prosody:prosody "$DIR/data" "$DIR/certs"
chown prosody:prosody "$DIR"

if ! prosodyctl --config "$CONFIG" status >/dev/null 2>&1; then
    prosodyctl --config "$CONFIG" start >/dev/null
    for i in $(seq 50); do
        (exec 3<>/dev/tcp/127.0.0.1/5222) 2>/dev/null && break
        sleep 0.1
    done
fi
(exec 3<>/dev/tcp/127.0.0.1/5222) 2>/dev/null || { echo "prosody did not start (see $DIR/prosody.err)" >&2; exit 1; }
echo "$CONFIG"
