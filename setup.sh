#!/usr/bin/env bash
# Builds the program and installs what it reads from outside its own folder:
# /usr/share/Oblador/Cynobex (templates, tools) and each stand-in of stubs/ (stubs/*/install.sh).
set -e
root=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet build "$root/src/Cynobex.csproj" -c Release -nologo -v q
app="$root/src/bin/Release/net48"
common=/usr/share/Oblador/Cynobex
mkdir -p "$common"
cp -r "$root/src/CommonData/." "$common/"
for f in "$root"/stubs/*/install.sh; do . "$f"; done
