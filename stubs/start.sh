#!/usr/bin/env bash
# Starts the program with its stand-ins: builds the pty shim and libShell32.so from stubs/,
# makes a socat pseudo-terminal pair in run/ (COM1 for the program, machine for
# stubs/machine.py) and runs the program there under Mono.
set -e
cd "$(dirname "$0")/.."
root=$PWD
mkdir -p build run
gcc -shared -fPIC -o build/libptyshim.so stubs/ptyshim.c -ldl
gcc -shared -fPIC -o build/libShell32.so stubs/shell32.c
dotnet build src/Dnc.csproj -nologo -v q -o build/app
cd run
socat pty,raw,echo=0,link=COM1 pty,raw,echo=0,link=machine &
trap 'kill $! 2>/dev/null' EXIT
sleep 1
MONO_IOMAP=all LD_PRELOAD="$root/build/libptyshim.so" LD_LIBRARY_PATH="$root/build" mono "$root/build/app/Dnc.exe"
