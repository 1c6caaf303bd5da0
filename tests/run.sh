#!/usr/bin/env bash
# Builds AcceleratorBackup and the server's stand-in, serves two files from the stand-in and runs the program as a user would.
cd "$(dirname "$0")/.."
dotnet build src && dotnet build stubs/AcceleratorStub || exit 1
dir=$(mktemp -d)
echo "config $RANDOM" > "$dir/config.txt"
echo "database $RANDOM" > "$dir/database.sql"
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/AcceleratorStub/bin/Debug/net10.0/AcceleratorStub.dll $port admin secret "$dir/config.txt" "$dir/database.sql" &
stub=$!
trap 'kill $stub; rm -rf "$dir"' EXIT
for i in $(seq 100); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done

run() { out=$(dotnet src/bin/Debug/net10.0/AcceleratorBackup.dll "$@"); rc=$?; }
test_usage() {
    run
    [ $rc = 255 ] && [ "$out" = "usage: <server host name>[:<port>] <user> <password> <destination config backup file> [<destination database backup file>]" ]
}
test_config_backup() {
    run localhost:$port admin secret "$dir/config1.txt"
    [ $rc = 0 ] && cmp "$dir/config.txt" "$dir/config1.txt"
}
test_config_and_database_backup() {
    run 127.0.0.1:$port admin secret "$dir/config2.txt" "$dir/database2.sql"
    [ $rc = 0 ] && cmp "$dir/config.txt" "$dir/config2.txt" && cmp "$dir/database.sql" "$dir/database2.sql"
}
test_wrong_password() {
    echo earlier > "$dir/config3.txt"
    run localhost:$port admin wrong "$dir/config3.txt"
    [ $rc = 255 ] && [[ $out == *WebException*"(401) Unauthorized"* ]] && [ "$(cat "$dir/config3.txt")" = earlier ]
}

passed=0
failed=0
for t in test_usage test_config_backup test_config_and_database_backup test_wrong_password; do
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
