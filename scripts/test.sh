#!/usr/bin/env bash
# Installs what is missing (Debian, npm and NuGet packages), builds the console, starts it
# (scripts/start.sh) and runs the tests against it.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"

missing=()
for package in mono-complete mono-fastcgi-server4 mariadb-server nginx curl; do
    dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${missing[@]}"
fi
(cd src && npm install --no-audit --no-fund)
dotnet build src/SmsConsole.csproj
bash scripts/start.sh
dotnet test tests/ConsoleTests.csproj
