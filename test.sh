#!/bin/bash
# Starts the station as start.sh does, runs the tests, then stops it.
set -e
cd "$(dirname "$0")"
./start.sh
trap "./start.sh stop" EXIT
dotnet test tests
