#!/usr/bin/env bash
# Makes the sign-in stand-in's TLS certificate for 127.0.0.1 (once, in stubs/SignIn/cert/:
# signin.crt, signin.key, and signin.pfx for the stand-in) and makes Mono trust it for this user.
# Mono checks the name 127.0.0.1 as a DNS name, so the certificate carries it both as a DNS and
# an IP name. `cert-sync --user` replaces the user's Mono trust store with the list it is given,
# so the list is the store's present certificates plus this one.
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)/cert"
store="$HOME/.config/.mono"
mkdir -p "$dir"
if [ ! -f "$dir/signin.pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout "$dir/signin.key" -out "$dir/signin.crt" \
    -subj "/CN=sign-in stand-in $(date +%s)" \
    -addext "subjectAltName=DNS:127.0.0.1,IP:127.0.0.1,DNS:localhost" 2>/dev/null
  openssl pkcs12 -export -in "$dir/signin.crt" -inkey "$dir/signin.key" -out "$dir/signin.pfx" \
    -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
fi
# Already trusted: the store holds this certificate.
mine=$(openssl x509 -in "$dir/signin.crt" -noout -fingerprint -sha256)
for f in "$store"/new-certs/Trust/*; do
  [ -f "$f" ] && [ "$(openssl x509 -in "$f" -noout -fingerprint -sha256 2>/dev/null)" = "$mine" ] && exit 0
done
{
  for f in "$store"/new-certs/Trust/*; do [ -f "$f" ] && openssl x509 -in "$f"; done
  for f in "$store"/certs/Trust/*.cer; do [ -f "$f" ] && openssl x509 -inform der -in "$f"; done
  cat "$dir/signin.crt"
} > "$dir/bundle.pem" 2>/dev/null
cert-sync --quiet --user "$dir/bundle.pem"
