#!/usr/bin/env bash
# Installs what is missing, builds everything, starts the SQL Server stand-in and runs every test under Mono.
# Prints a closing line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)

# --- what the machine needs (Mono with WinForms/libgdiplus, a virtual display, Python for the SMTP test host)
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libgdiplus xvfb xauth >/dev/null
fi

# --- build (restore comes with it)
dotnet build CybeVel.sln -nologo -v q -clp:ErrorsOnly
dotnet build stubs/SqlServer/SqlServerStandIn.csproj -nologo -v q -clp:ErrorsOnly

# --- the SQL Server stand-in, on a fresh data folder
export SQLSTANDIN_PORT=${SQLSTANDIN_PORT:-14333}
export SQLSTANDIN_LOGIN=sbxadmin SQLSTANDIN_PASSWORD='Cybe!Vel2026'
export SQLSTANDIN_SCRIPTS="$ROOT/CybeVel.CommonExt/sql"
export SQLSTANDIN_CATALOGS=CybeVelDB,CybeVelMaster
export SQLSTANDIN_DATA=$(mktemp -d /tmp/sqlstandin-test.XXXXXX)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll > "$SQLSTANDIN_DATA/server.log" 2>&1 &
SQLPID=$!
trap 'kill $SQLPID 2>/dev/null || true' EXIT
for i in $(seq 1 120); do
  (exec 3<>/dev/tcp/127.0.0.1/$SQLSTANDIN_PORT) 2>/dev/null && break
  kill -0 $SQLPID 2>/dev/null || { cat "$SQLSTANDIN_DATA/server.log"; echo "SQL Server stand-in did not start"; exit 1; }
  sleep 0.5
done

# --- tests, under Mono, on a virtual display
NUGET=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
RUNNER="$NUGET/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
TESTDLL="$ROOT/tests/CybeVel.Tests/bin/Debug/net48/CybeVel.Tests.dll"
export PATH="$ROOT/stubs:$PATH" MONO_IOMAP=all
RESULT="$SQLSTANDIN_DATA/results.xml"
set +e
xvfb-run -a mono "$RUNNER" "$TESTDLL" -noshadow -xml "$RESULT" "$@"
RC=$?
set -e
python3 - "$RESULT" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().findall('assembly')
except Exception:
    a = []
p = sum(int(x.get('passed', 0)) for x in a); f = sum(int(x.get('failed', 0)) + int(x.get('errors', 0)) for x in a)
s = sum(int(x.get('skipped', 0)) for x in a)
print(f"{p} passed, {f} failed" + (f", {s} skipped" if s else ""))
PY
exit $RC
