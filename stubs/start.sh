#!/usr/bin/env bash
# Sets up the stand-ins and starts the stand-in server in the background (once).
#  - a CA and a certificate for localhost, the CA trusted by Mono (cert-sync --user);
#  - the registry value that the Windows .NET 4.8 installer leaves, in Mono's registry files
#    (Login checks it before signing in);
#  - server.py on localhost:8443, logging to stubs/run/server.log.
set -e
here=$(cd "$(dirname "$0")" && pwd)
run="$here/run"
mkdir -p "$run"
if [ ! -f "$run/server.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Terminal stand-in CA $(date +%s%N)" \
    -keyout "$run/ca.key" -out "$run/ca.pem" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$run/server.key" -out "$run/server.csr" 2>/dev/null
  printf 'subjectAltName=DNS:localhost\n' > "$run/san.ext"
  openssl x509 -req -in "$run/server.csr" -CA "$run/ca.pem" -CAkey "$run/ca.key" -CAcreateserial -days 3650 \
    -extfile "$run/san.ext" -out "$run/server.pem" 2>/dev/null
  cert-sync --user "$run/ca.pem" >/dev/null
fi
key="/etc/mono/registry/LocalMachine/software/microsoft/net framework setup/ndp/v4/full"
if [ ! -f "$key/values.xml" ]; then
  mkdir -p "$key"
  printf '<values>\n<value name="Release"\ntype="int">528040</value>\n</values>\n' > "$key/values.xml"
fi
if ! (exec 3<>/dev/tcp/localhost/8443) 2>/dev/null; then
  nohup python3 "$here/server.py" 8443 >>"$run/server.log" 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/localhost/8443) 2>/dev/null && break; sleep 0.1; done
fi
