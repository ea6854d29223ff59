#!/bin/sh
# Stand-in for the native login and licence module (not the vendor's code): builds libWaproAdmin.so and
# libRalsavelAdmin.so (the same code, both modules' entry names) into bin/ with the machine's gcc.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$HERE/bin"
for name in WaproAdmin RalsavelAdmin; do
  out="$HERE/bin/lib$name.so"
  if [ ! -f "$out" ] || [ "$HERE/AdminNative.c" -nt "$out" ]; then
    gcc -O2 -Wall -Wno-stringop-truncation -shared -fPIC -fvisibility=hidden -o "$out" "$HERE/AdminNative.c" -ldl
  fi
done
