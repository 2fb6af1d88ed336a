#!/bin/sh
# Builds the native stand-ins into the folder $1: libuser32.so, and plugin\compareOp.Dll, the name
# that PluginFolder + @"\compareOp.Dll" gives on Linux for PluginFolder = $1/plugin.
set -e
here=$(dirname "$0")
gcc -shared -fPIC -o "$1/libuser32.so" "$here/user32.c"
gcc -shared -fPIC -o "$1/plugin\\compareOp.Dll" "$here/compareOp.c"
