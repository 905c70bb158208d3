#!/bin/sh
# Builds everything and runs all tests with Mono in a virtual display; exits with the tests' code.
set -e
cd "$(dirname "$0")"
dotnet build Client.slnx
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
exec xvfb-run -a mono "$runner" tests/Client.Tests/bin/Debug/net48/Client.Tests.dll
