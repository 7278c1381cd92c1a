#!/bin/sh
# Starts the stand-in for the LogUser sign-in web service (not the real service):
# stubs/LogUserService, an ASMX site self-hosted under Mono, at http://127.0.0.1:8081/LogUser.asmx.
# Does nothing if it already answers. Builds the host only if its exe is missing.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
SITE="$ROOT/stubs/LogUserService"
EXE="$SITE/bin/LogUserService.exe"
URL=http://127.0.0.1:8081/LogUser.asmx
LOG=/tmp/loguser-service.log

answers() { curl -sf -o /dev/null -m 5 "$URL?WSDL"; }

if answers; then
  echo "LogUser stand-in already answering at $URL"
  exit 0
fi

if [ ! -f "$EXE" ]; then
  dotnet build "$SITE/LogUserService.csproj"
fi

cd "$SITE"
nohup setsid mono "$EXE" 8081 >"$LOG" 2>&1 </dev/null &
echo $! >/tmp/loguser-service.pid

i=0
while [ $i -lt 30 ]; do
  if answers; then
    echo "LogUser stand-in answering at $URL (pid $(cat /tmp/loguser-service.pid), log $LOG)"
    exit 0
  fi
  sleep 1
  i=$((i + 1))
done
echo "LogUser stand-in did not answer at $URL within 30 s; see $LOG" >&2
cat "$LOG" >&2
exit 1
