#!/usr/bin/env bash
# Starts Cynobex from its own folder; arguments (a file or a folder) are handed on.
set -e
root=$(cd "$(dirname "$0")" && pwd)
. "$root/setup.sh" >&2
cd "$app"
MONO_IOMAP=all exec mono Cynobex.exe "$@"
