#!/bin/sh
# Starts the archiving tray client (018) with the REST stand-in (stubs/PsmApi) serving a demo state
# from out/ClientAppDemo on http://127.0.0.1:${PORT:-8090}/PSMAPI/V1: one share, \\files\share, whose
# files lie in out/ClientAppDemo/share (docs/readme.txt), with the policies "Keep 10 years" and
# "Move to tape". Arguments go to the program ("hidden", "/i"). In the add dialog, type the server
# address 127.0.0.1:${PORT:-8090} and any principal name. Jobs are written with the job stand-in:
#   mono stubs/ClientJobWriter/bin/Debug/net48/ClientJobWriter.exe '\\files\share' 'Keep 10 years' '\\files\share\docs\readme.txt'
set -e
cd "$(dirname "$0")/.."
for p in 018_ClientAppGUI/ClientAppGUI.csproj stubs/PsmApi/PsmApi.csproj stubs/ClientJobWriter/ClientJobWriter.csproj; do
  dotnet build "$p" -v q -nologo
done
demo=$PWD/out/ClientAppDemo
mkdir -p "$demo/share/docs"
echo "Archived by user-controlled archiving." > "$demo/share/docs/readme.txt"
printf '\\\\files\\share\t%s\n' "$demo/share" > "$demo/shares"
printf '\\\\files\\share\tpolicy-keep\tKeep 10 years\n\\\\files\\share\tpolicy-tape\tMove to tape\n' > "$demo/policies"
# The RunOnce key every Windows user has; the program notes its restart there while created jobs wait.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/runonce"
mono stubs/PsmApi/bin/Debug/net48/PsmApi.exe "$demo" "${PORT:-8090}" &
server=$!
trap 'kill $server' EXIT
xvfb-run -a mono 018_ClientAppGUI/bin/Debug/net48/ClientAppGUI.exe "$@"
