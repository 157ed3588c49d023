#!/bin/sh
# Builds the web client site into out/WebClient and serves it on http://127.0.0.1:${PORT:-8080}/ with
# the web-server stand-in (stubs/WebServer). The storage server's stand-in (stubs/dlltsm64) gets a
# demo state in out/WebClientDemo: this machine as the server, one standard vault whose data-source
# folder holds files, and a path mapping of every client's X:\share to that folder. Sign in with
# HTTP Basic as demo/demo, e.g. curl -u demo:demo http://127.0.0.1:8080/Default.aspx
set -e
cd "$(dirname "$0")/.."
dotnet build 002_part/WebClient.csproj -v q -nologo && dotnet build stubs/WebServer/WebServer.csproj -v q -nologo
demo=$PWD/out/WebClientDemo
mkdir -p "$demo/data/docs"
echo "Archived from the web client." > "$demo/data/docs/readme.txt"
hostname > "$demo/servers"
printf 'V1\tDemo vault\t1\t%s\n' "$(echo "$demo/data" | tr / '\\')" > "$demo/vaults"
printf '"*" "X:\\share" "%s"\n' "$(echo "$demo/data" | tr / '\\')" > out/WebClient/PathMapConfig.txt
echo "demo:demo" > "$demo/users"
TSM_STUB_STATE=$demo MONO_IOMAP=all exec mono stubs/WebServer/bin/Debug/net48/WebServer.exe out/WebClient "${PORT:-8080}" "$demo/users"
