#!/bin/sh
# Starts the app here: the servers stand-in on the sample data, then the app through the Android
# host, with the server settings pointing at them. The app keeps its data (the phone's data folder)
# in .appdata; delete it for a first launch. Arguments go to the servers, e.g. --user EMAIL.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-5187}
URL=http://127.0.0.1:$PORT
dotnet build stubs/AndroidHost/AndroidHost.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/Servers/Servers.csproj -nologo -v q -clp:ErrorsOnly
dotnet stubs/Servers/bin/Debug/net10.0/pelledor.Stubs.Servers.dll --urls "$URL" --data stubs/Servers/data "$@" >/dev/null &
SERVERS=$!
trap 'kill $SERVERS' EXIT
until curl -s -o /dev/null "$URL/images/start.png"; do sleep 0.2; done
mkdir -p .appdata/Documents
HOME="$PWD/.appdata" PELLEDOR_BACKEND_URL=$URL PELLEDOR_AUTHORITY_URL=$URL PELLEDOR_USER_API_URL=$URL PELLEDOR_VIMEO_URL=$URL \
    dotnet stubs/AndroidHost/bin/Debug/net10.0/pelledor.Stubs.AndroidHost.dll
