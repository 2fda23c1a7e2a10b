#!/usr/bin/env bash
# Builds the example program, starts the SQL Server stand-in and runs the example under Mono
# (on a virtual display when there is none). Log in with server 127.0.0.1,<port>, database CybeVelDB,
# authentication SQL, user sbxadmin, password Cybe!Vel2026.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)

# --- what the machine needs (Mono with WinForms/libgdiplus, a virtual display)
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libgdiplus xvfb xauth >/dev/null
fi

# --- build (restore comes with it)
dotnet build example/CybeVel.Example.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/SqlServer/SqlServerStandIn.csproj -nologo -v q -clp:ErrorsOnly

# --- the SQL Server stand-in; its data stays in ./sqlstandin-data between runs
export SQLSTANDIN_PORT=${SQLSTANDIN_PORT:-1433}
export SQLSTANDIN_LOGIN=sbxadmin SQLSTANDIN_PASSWORD='Cybe!Vel2026'
export SQLSTANDIN_SCRIPTS="$ROOT/CybeVel.CommonExt/sql"
export SQLSTANDIN_CATALOGS=CybeVelDB,CybeVelMaster
export SQLSTANDIN_DATA="$ROOT/sqlstandin-data"
mkdir -p "$SQLSTANDIN_DATA"
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll > "$SQLSTANDIN_DATA/server.log" 2>&1 &
SQLPID=$!
trap 'kill $SQLPID 2>/dev/null || true' EXIT
for i in $(seq 1 120); do
  (exec 3<>/dev/tcp/127.0.0.1/$SQLSTANDIN_PORT) 2>/dev/null && break
  kill -0 $SQLPID 2>/dev/null || { cat "$SQLSTANDIN_DATA/server.log"; echo "SQL Server stand-in did not start"; exit 1; }
  sleep 0.5
done

# --- the example, under Mono, from its output folder: the Windows paths the code names (the code
# generator's D:\...\CodeGen templates, Resources\folder.png) are plain file names there
export PATH="$ROOT/stubs:$PATH" MONO_IOMAP=all
OUT="$ROOT/example/bin/Debug/net48"
EXE="$OUT/CybeVel.Example.exe"
for image in folder folder_closed; do cp "$ROOT/example/Resources/$image.png" "$OUT/Resources\\$image.png"; done
# the log-in's server list c:\ServerList.xml, when put there: Mono's File.Exists takes the name as it is, while its
# file reads (MONO_IOMAP=all) take c:/ServerList.xml, linked here to that file
mkdir -p "$OUT/c:"; ln -sfn '../c:\ServerList.xml' "$OUT/c:/ServerList.xml"
cd "$OUT"
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a mono "$EXE"
else
  mono "$EXE"
fi
