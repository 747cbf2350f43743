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

case "${1:-test}" in
  test)    xvfb-run -a dotnet test Scheduler.slnx --no-build -nologo ;;
  console) mono "$OUT/SchedulerConsole.exe" ;;
  wizard)  mono "$OUT/wizard.exe" ;;
  *) echo "usage: $0 test|console|wizard" >&2; exit 2 ;;
esac
