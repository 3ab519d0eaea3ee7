#!/bin/bash
# Builds everything and runs all the tests: the Packager's under Xvfb when there is no screen,
# the XRS service's against ./serve.sh, which this starts and stops.
set -e
cd "$(dirname "$0")"
xbuild /nologo /v:minimal All.sln
./serve.sh start
trap './serve.sh stop' EXIT
export MONO_IOMAP=all
X=""
if [ -z "$DISPLAY" ]; then X="xvfb-run -a"; fi
$X nunit-console -nologo -noshadow tests/Packager.Tests/bin/Packager.Tests.dll tests/Ixtalia.Tests/bin/Ixtalia.Tests.dll
