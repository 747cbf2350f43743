#!/usr/bin/env bash
# Builds the programs into out/ (the product's install folder), does the installer's part and
# starts the stand-ins of stubs/, then runs the tests, the console or the wizard:
#   ./run.sh test | ./run.sh console | ./run.sh wizard
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
OUT="$ROOT/out"
export MONO_IOMAP=all
# The stand-in for the shell's open verb (xdg-open) comes first on PATH.
export PATH="$ROOT/stubs/shell:$PATH"

dotnet build Scheduler.slnx -nologo -v q

# The installer's part: the product key of HKLM with InstallDir set to the output folder.
csharp -e "var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\\Friendly Software\\Friendly Scheduler\"); k.SetValue(\"InstallDir\", \"$OUT\"); k.Close();" >/dev/null

# The stand-in servers, stopped again when this script exits; their logs go to $STUBS_LOG.
# The licence server (stubs/licence-server) refuses every activation; the SMTP server takes the
# mail jobs' messages and writes them to its log.
STUBS_LOG="${TMPDIR:-/tmp}/scheduler-stubs"
mkdir -p "$STUBS_LOG"
python3 "$ROOT/stubs/licence-server/server.py" 8732 2>>"$STUBS_LOG/licence-server.log" &
LICENCE_PID=$!
python3 -u -W ignore::DeprecationWarning -m smtpd -n -c DebuggingServer 127.0.0.1:2525 \
  >>"$STUBS_LOG/smtp.log" 2>&1 &
SMTP_PID=$!
trap 'kill $LICENCE_PID $SMTP_PID 2>/dev/null || true' EXIT
sleep 0.5

case "${1:-test}" in
  test)    xvfb-run -a dotnet test Scheduler.slnx --no-build -nologo ;;
  console) mono "$OUT/SchedulerConsole.exe" ;;
  wizard)  mono "$OUT/wizard.exe" ;;
  *) echo "usage: $0 test|console|wizard" >&2; exit 2 ;;
esac
