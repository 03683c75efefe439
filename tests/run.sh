#!/usr/bin/env bash
# Builds the stand-ins from stubs/ and the tests, and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
mkdir -p build
gcc -shared -fPIC -o build/libptyshim.so stubs/ptyshim.c -ldl
gcc -shared -fPIC -o build/libShell32.so stubs/shell32.c
dotnet build tests/Dnc.Tests.csproj -nologo -v q -o build/tests
status=0
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all LD_PRELOAD="$PWD/build/libptyshim.so" LD_LIBRARY_PATH="$PWD/build" \
	xvfb-run -a mono "$runner" build/tests/Dnc.Tests.dll | tee build/tests.log || status=$?
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' build/tests.log | tail -1 | tr -dc '0-9,' )
if [ -n "$summary" ]; then
	IFS=, read -r total errors failed skipped <<<"$summary"
	echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
else
	status=1
fi
exit "$status"
