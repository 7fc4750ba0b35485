#!/usr/bin/env bash
# Starts the stub backend and the app together; the backend prints the sample items' info hubs.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/Backend
dotnet build src
salt=$(sed -n 's/.*"HashidsSalt": *"\([^"]*\)".*/\1/p' src/wwwroot/appsettings.json)
trap 'kill 0' EXIT
dotnet run --no-build --project stubs/Backend -- --HashidsSalt "$salt" &
dotnet run --no-build --project src -- --urls http://127.0.0.1:5100
