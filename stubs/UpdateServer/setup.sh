#!/bin/sh
# Stand-in setup for the WAPRO Update service (not the vendor's code). Idempotent; needs root.
# Points the code's fixed host names at this machine (/etc/hosts) and makes a local CA and a
# certificate for them, trusted by the system and by Mono, so that Zapytanie's own certificate check
# (no SSL policy errors) accepts the stand-in. Writes cert/server.pfx (password "standin").
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
HOSTS="updates.example updates-dev.example"
CERT="$DIR/cert"
mkdir -p "$CERT"
for h in $HOSTS; do
  grep -qE "^127\.0\.0\.1[[:space:]](.*[[:space:]])?$h([[:space:]]|\$)" /etc/hosts || echo "127.0.0.1 $h" >> /etc/hosts
done
if [ ! -f "$CERT/server.pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=WAPRO Update stand-in CA" \
    -keyout "$CERT/ca.key" -out "$CERT/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=updates.example" -keyout "$CERT/server.key" -out "$CERT/server.csr" 2>/dev/null
  printf "subjectAltName=DNS:updates.example,DNS:updates-dev.example\nextendedKeyUsage=serverAuth\n" > "$CERT/ext.cnf"
  openssl x509 -req -in "$CERT/server.csr" -CA "$CERT/ca.crt" -CAkey "$CERT/ca.key" -CAcreateserial \
    -days 3650 -extfile "$CERT/ext.cnf" -out "$CERT/server.crt" 2>/dev/null
  openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -inkey "$CERT/server.key" -in "$CERT/server.crt" -passout pass:standin -out "$CERT/server.pfx"
fi
if ! cmp -s "$CERT/ca.crt" /usr/local/share/ca-certificates/wapro-update-standin.crt; then
  cp "$CERT/ca.crt" /usr/local/share/ca-certificates/wapro-update-standin.crt
  update-ca-certificates >/dev/null 2>&1
  cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi
