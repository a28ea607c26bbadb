#!/usr/bin/env bash
# Starts the program: the web API stand-in (stubs/RalmeMex.Api) in the background, its requests logged
# to api.log in its data folder, then the host (stubs/RalmeMex.Host), which starts the app and plays the
# device's screen as text on this terminal, with the stand-in's https certificate installed on the
# device as a user certificate. The stand-in ends when the host does.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/RalmeMex.Api/RalmeMex.Api.csproj -v q -nologo >/dev/null
dotnet build stubs/RalmeMex.Host/RalmeMex.Host.csproj -v q -nologo >/dev/null

api_data="${RALMEMEX_API_DATA:-${XDG_DATA_HOME:-$HOME/.local/share}/RalmeMex.Api}"
mkdir -p "$api_data"
RALMEMEX_API_DATA="$api_data" dotnet run --no-build --project stubs/RalmeMex.Api >>"$api_data/api.log" 2>&1 &
api=$!
trap 'kill $api 2>/dev/null; wait $api 2>/dev/null || true' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null; do
    kill -0 $api 2>/dev/null || { echo "the web API stand-in did not start; see $api_data/api.log" >&2; exit 1; }
    sleep 0.2
done

RALMEMEX_USER_CERTIFICATE="$api_data/eventhub.crt" dotnet run --no-build --project stubs/RalmeMex.Host
