#!/usr/bin/env bash
# Builds the program, starts the server stand-ins, signs in and starts the program under X
# (under Xvfb where no display is set). The scanner's feed folder is stubs/pages unless
# EZTWAIN_FEEDER names another.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/../src/Scan2EZTwain.csproj" -nologo -v q
prog="$here/../src/bin/Debug/net48"
RUN="$here/../run" bash "$here/services.sh" "$prog"
export MONO_IOMAP=all windir="$here/../run/windir" MONO_REGISTRY_PATH="$here/../run/registry"
export EZTWAIN_FEEDER=${EZTWAIN_FEEDER:-$here/pages}
cd "$prog"
if [ -n "$DISPLAY" ]; then exec mono Scan2EZTwain.exe; fi
# A window manager gives the window focus (Login needs Form.ActiveForm).
exec xvfb-run -a -s '-screen 0 1920x1200x24' sh -c 'openbox & exec mono Scan2EZTwain.exe'
