#!/usr/bin/env bash
# Builds AcceleratorBackup and runs it as a user would.
cd "$(dirname "$0")/.."
dotnet build src || exit 1
run() { out=$(dotnet src/bin/Debug/net10.0/AcceleratorBackup.dll "$@"); rc=$?; }
test_usage() {
    run
    [ $rc = 255 ] && [ "$out" = "usage: <server host name>[:<port>] <user> <password> <destination config backup file> [<destination database backup file>]" ]
}

passed=0
failed=0
for t in test_usage; do
    if $t; then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL: $t (exit $rc)"
        echo "$out"
    fi
done
echo "$passed passed, $failed failed"
[ $failed = 0 ]
