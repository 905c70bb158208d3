#!/bin/sh
# Builds everything, starts the stand-in service in the background, runs the client against it and
# stops the service when the client exits. Uses the display that is set, else a virtual one.
set -e
cd "$(dirname "$0")"
dotnet build Client.slnx
port="${SLACK_PORT:-8642}"
dotnet stubs/SlackServer/bin/Debug/net10.0/SlackServer.dll "$port" &
server=$!
trap 'kill $server' EXIT
export SLACK_URL="http://127.0.0.1:$port"
until curl -s -o /dev/null "$SLACK_URL/signin"; do sleep 0.2; done
if [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/Client.exe
else
    xvfb-run -a mono src/bin/Debug/net48/Client.exe
fi
