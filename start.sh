#!/usr/bin/env bash
# Builds everything and starts the program under Mono, with the stand-ins it needs:
#   ./start.sh [user]
# The sign-in stand-in (stubs/SignIn) answers on 127.0.0.1:443 (HTTP and TLS, with a certificate
# made and trusted for Mono here) and :80 (plain http://), signs in as `user` (default: demo) and,
# as the data server, serves the files of stubs/SignIn/data. Without a display, an
# Xvfb display :99 is started. Ports 443 and 80 and the registry store need root (as .ci/run has).
set -euo pipefail
cd "$(dirname "$0")"
user="${1:-demo}"
export MONO_IOMAP=all

dotnet build MarketClient.slnx -nologo -v q
dotnet build Start/Start.csproj -nologo -v q
dotnet build stubs/SignIn/SignIn.csproj -nologo -v q

if [ -z "${DISPLAY:-}" ]; then
  pgrep -f "Xvfb :99" >/dev/null || { Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
  export DISPLAY=:99
fi

# The sign-in stand-in's certificate, trusted by Mono for this user.
stubs/SignIn/trust-cert.sh

# The .NET Framework release the login window checks, in Mono's registry.
Start/register-netfx.sh

mono stubs/SignIn/bin/Debug/SignIn.exe --user "$user" --port 443 --port 80 --cert stubs/SignIn/cert/signin.pfx \
  --data stubs/SignIn/data \
  > stubs/SignIn/signin.log 2>&1 &
signin=$!
trap 'kill $signin 2>/dev/null' EXIT
for _ in $(seq 50); do
  grep -q "stand-in on" stubs/SignIn/signin.log 2>/dev/null && break
  kill -0 $signin 2>/dev/null || { cat stubs/SignIn/signin.log; exit 1; }
  sleep 0.2
done

mono Start/bin/Debug/Start.exe
