#!/bin/sh
# Builds the MVC web client site into out/CYTERIAWebClientGUI and serves it on
# http://127.0.0.1:${PORT:-8081}/ with the web-server stand-in (stubs/WebServer), after starting the
# archive agent's REST stand-in (stubs/CyteriaRest) on port ${REST_PORT:-7779} with a demo state in
# out/CYTERIAWebClientDemo: vault V1 over its folder data/ (docs/readme.txt with an older version,
# and the versions of a deleted docs/old.txt), users admin (administrator) and user (web user of V1).
# Both read the port from the registry value under out/CYTERIAWebClientDemo/registry. Sign in with
# HTTP Basic as admin/admin or user/user, e.g. curl -u admin:admin http://127.0.0.1:8081/
# Active Directory's stand-in (stubs/Directory) answers from out/CYTERIAWebClientDemo/directory:
# domain lab.example (admin, user, carol, the group Archive users) and the trusted partner.example
# (dave, password dave), which is searched as one of its accounts; carol/carol signs in to the site
# once she is added as a user.
set -e
cd "$(dirname "$0")/.."
for p in 011_CYTERIAWebClientGUI/CYTERIAWebClientGUI.csproj stubs/WebServer/WebServer.csproj stubs/CyteriaRest/CyteriaRest.csproj; do
    dotnet build $p -v q -nologo
done
demo=$PWD/out/CYTERIAWebClientDemo
mkdir -p "$demo/data/docs" "$demo/downloads" "$demo/versions/V1/docs/readme.txt" "$demo/versions/V1/docs/old.txt"
echo "Archived by the web client demo." > "$demo/data/docs/readme.txt"
echo "The first version." > "$demo/versions/V1/docs/readme.txt/132000000000000000"
echo "A deleted file." > "$demo/versions/V1/docs/old.txt/132100000000000000"
printf 'V1\tDemo vault\t1\t%s\n' "$demo/data" > "$demo/vaults"
printf 'S-1-5-21-7-1001\tadmin\taw\t1\nS-1-5-21-7-1002\tuser\tw\t1\n' > "$demo/users"
printf 'S-1-5-21-7-1002\tV1\t\n' > "$demo/permissions"
printf 'admin:admin:S-1-5-21-7-1001:S-1-5-32-545\nuser:user:S-1-5-21-7-1002:S-1-5-32-545\ncarol:carol:S-1-5-21-7-1003:S-1-5-32-545\n' > "$demo/weblogins"
printf 'domain\tlab.example\t0\ndomain\tpartner.example\t1\n' > "$demo/directory"
printf 'user\tlab.example\t%s\t%s\tS-1-5-21-7-%s\n' admin admin 1001 user user 1002 carol carol 1003 >> "$demo/directory"
printf 'group\tlab.example\tArchive users\tS-1-5-21-7-2001\nuser\tpartner.example\tdave\tdave\tS-1-5-21-8-1001\n' >> "$demo/directory"
export MONO_REGISTRY_PATH="$demo/registry" DIRECTORY_STUB_FILE="$demo/directory"
mono stubs/CyteriaRest/bin/Debug/net48/CyteriaRest.exe "$demo" "${REST_PORT:-7779}" &
trap 'kill $!' EXIT INT TERM
mono stubs/WebServer/bin/Debug/net48/WebServer.exe out/CYTERIAWebClientGUI "${PORT:-8081}" "$demo/weblogins"
