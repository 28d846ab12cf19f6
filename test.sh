#!/bin/bash
# Installs and starts what the tests need, then runs them.
set -e
cd "$(dirname "$0")"
./setup.sh
dotnet test tests
