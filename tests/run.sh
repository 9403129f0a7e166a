#!/usr/bin/env bash
# Builds the program and runs all tests under Xvfb, with the server stand-ins started.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/Scan2EZTwain.Tests.csproj" -nologo -v q
RUN="$here/../run" bash "$here/../stubs/services.sh" "$here/bin/Debug/net48"
export MONO_IOMAP=all windir="$here/../run/windir" MONO_REGISTRY_PATH="$here/../run/registry"
xvfb-run -a -s '-screen 0 1920x1200x24' dotnet test "$here/Scan2EZTwain.Tests.csproj" --no-build "$@"
