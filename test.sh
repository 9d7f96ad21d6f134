#!/usr/bin/env bash
# Builds everything and runs the tests headless.
set -e
root=$(cd "$(dirname "$0")" && pwd)
. "$root/setup.sh"
cd "$root"
MONO_IOMAP=all xvfb-run -a dotnet test tests/Cynobex.Tests/Cynobex.Tests.csproj -nologo
