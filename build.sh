#!/usr/bin/env bash
# Builds the Share library and runs its tests or its example under Mono.
#   ./build.sh          restore and build
#   ./build.sh test     build, start the services the tests need, run every test, stop the services
#   ./build.sh example  build, start the stand-in database, run the example program
#   ./build.sh headoffice  build and run the head office's stand-in server (starting the stand-in
#                       database if none answers on its port) until it is stopped
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
export PATH="$root/stubs/bin:$PATH"

build() {
    dotnet build tests/Share.Tests/Share.Tests.csproj -nologo -v q
    # NetUseAgent's NetApi32.dll: the stand-in library, beside Share.dll and its dllmap.
    gcc -shared -fPIC -O2 -o tests/Share.Tests/bin/Debug/net48/libnetapi32.so stubs/NetApi32/netapi32.c
}

start_rabbit() {
    # MSMQAgent's queues: Mono's System.Messaging talks to RabbitMQ, bound to 127.0.0.1 only.
    # Its own epmd on a port of its own, so that stopping it touches no other Erlang node.
    export RABBIT_DIR=$(mktemp -d /tmp/share-rabbit.XXXXXX) ERL_EPMD_PORT=54369
    echo '[].' > "$RABBIT_DIR/enabled_plugins"
    chown -R rabbitmq: "$RABBIT_DIR" 2>/dev/null || true
    (
        export HOME="$RABBIT_DIR" RABBITMQ_NODENAME=rabbit@localhost RABBITMQ_NODE_IP_ADDRESS=127.0.0.1 \
            ERL_EPMD_ADDRESS=127.0.0.1 RABBITMQ_MNESIA_BASE="$RABBIT_DIR/mnesia" RABBITMQ_LOG_BASE="$RABBIT_DIR/log" \
            RABBITMQ_FEATURE_FLAGS_FILE="$RABBIT_DIR/feature_flags" RABBITMQ_ENABLED_PLUGINS_FILE="$RABBIT_DIR/enabled_plugins" \
            RABBITMQ_SERVER_ADDITIONAL_ERL_ARGS="-kernel inet_dist_use_interface {127,0,0,1}"
        rabbitmq-server > "$RABBIT_DIR/server.log" 2>&1 &
        echo $! > "$RABBIT_DIR/pid"
        for i in $(seq 60); do
            rabbitmqctl -n rabbit@localhost await_startup > /dev/null 2>&1 && exit 0
            kill -0 "$(cat "$RABBIT_DIR/pid")" 2> /dev/null || break
            sleep 1
        done
        echo "rabbitmq did not start" >&2; cat "$RABBIT_DIR/server.log" >&2; exit 1
    )
}

stop_rabbit() {
    # Only what start_rabbit started: its node (by name), the process it saved, and its own epmd.
    [ -n "${RABBIT_DIR:-}" ] || return 0
    HOME="$RABBIT_DIR" rabbitmqctl -n rabbit@localhost stop > /dev/null 2>&1 || true
    for i in $(seq 15); do
        kill -0 "$(cat "$RABBIT_DIR/pid")" 2> /dev/null || break
        sleep 1
    done
    epmd -port "$ERL_EPMD_PORT" -kill > /dev/null 2>&1 || true
    rm -rf "$RABBIT_DIR"
}

start_db() { bash "$root/stubs/SqlServer/start-db.sh"; }
stop_db() { bash "$root/stubs/SqlServer/start-db.sh" stop || true; }

case "${1:-build}" in
    build)
        build ;;
    test)
        build
        trap 'stop_rabbit; stop_db' EXIT
        start_db
        start_rabbit
        cd tests/Share.Tests/bin/Debug/net48
        packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
        # -noshadow: Mono looks for the dllmap's libnetapi32.so beside Share.dll, not in a shadow copy.
        xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Share.Tests.dll -parallel none -noshadow 2>&1 | tee "$root/test-result.txt"
        ;;
    example)
        dotnet build examples/ShareExample/ShareExample.csproj -nologo -v q
        trap 'stop_db' EXIT
        start_db
        mono examples/ShareExample/bin/Debug/net48/ShareExample.exe
        ;;
    headoffice)
        dotnet build stubs/HeadOffice/HeadOffice.csproj -nologo -v q
        if ! pg_isready -q -h 127.0.0.1 -p "${PGPORT:-54320}"; then
            trap 'stop_db' EXIT
            start_db
        fi
        mono stubs/HeadOffice/bin/Debug/net48/HeadOffice.exe
        ;;
    *)
        echo "usage: $0 [build|test|example|headoffice]" >&2; exit 2 ;;
esac
