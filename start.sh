#!/bin/sh
# Starts the built program with Mono on the current DISPLAY, with the stand-ins of stubs/ in place.
# Pass /hidden to start in the tray.
here=$(cd "$(dirname "$0")" && pwd)
export LD_LIBRARY_PATH="$here/stubs/lib${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export PATH="$here/stubs/bin:$here/stubs/lib:$PATH"
export MONO_IOMAP=all
# Every Windows host has the key of persistent routes.
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/system/currentcontrolset/services/tcpip/parameters/persistentroutes"
exec mono "$here/src/IPConfig/bin/Release/net48/IPConfig.exe" "$@"
