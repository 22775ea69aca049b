#!/usr/bin/env bash
# Builds, starts the stand-in server from stubs/ in the background, runs RED under Mono, and stops the stand-in when RED closes.
set -eu
cd "$(dirname "$0")"
dotnet build RED.sln -nologo -v q
mono stubs/bin/Debug/net48/Stubs.exe 8008 &
stub=$!
trap 'kill $stub' EXIT
mono RED/bin/Debug/net48/RED.exe
