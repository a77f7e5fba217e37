#!/usr/bin/env bash
# Builds the program, starts the stand-in server and runs the program under Mono.
set -e
cd "$(dirname "$0")"
bash stubs/start.sh
dotnet build Terminal.csproj -nologo -v q
MONO_IOMAP=all exec mono bin/Debug/net48/Terminal.exe
