#!/usr/bin/env bash
# Builds everything, starts the member platform stand-in (stubs/KzServer) when it is not running,
# and runs the example till with the given command under Mono, e.g.
#   ./run.sh sale example/PosHost/sale.json --member 13800000001
# Without a display it runs under Xvfb (dialogs then wait for input that no one gives).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
export MONO_IOMAP=all

dotnet build "$here/GarnoNix.sln" -nologo -v q >/dev/null

server="$here/stubs/KzServer/bin/Debug/net48"
address=$(grep '^InterfaceAddress=' "$here/src/KzConfig.ini" | cut -d= -f2- | tr -d '\r')
port=${address##*:}; port=${port%%/*}
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
  (cd "$server" && nohup mono KzServer.exe "$port" > "$server/KzServer.log" 2>&1 &)
  for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
fi

host="$here/example/PosHost/bin/Debug/net48/PosHost.exe"
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$host" "$@"
else
  exec xvfb-run -a mono "$host" "$@"
fi
