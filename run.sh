#!/usr/bin/env bash
# ./run.sh test                     builds everything and runs the tests under Mono on an Xvfb display of their own
# ./run.sh start [folder] [filter]  builds and starts the example on $DISPLAY, or on an Xvfb when none is set
# Installs what the machine lacks first (Debian's packages), then the native coredll.dll stand-in.
set -euo pipefail
cd "$(dirname "$0")"

missing=()
for package in mono-complete libgdiplus xvfb xauth fonts-liberation2 gcc; do
  dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
  sudo=; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y --no-install-recommends "${missing[@]}"
fi
cc -shared -fPIC -o stubs/coredll/libcoredll.so stubs/coredll/coredll.c -l:libgdiplus.so.0
export FONTCONFIG_FILE="$PWD/stubs/fonts.conf"
dotnet build example

case "${1:-}" in
  test)
    xvfb-run -a -s "-screen 0 1024x768x24" dotnet test tests ;;
  start)
    shift
    if [ -n "${DISPLAY:-}" ]; then
      mono example/bin/Debug/net48/example.exe "$@"
    else
      xvfb-run -a -s "-screen 0 1024x768x24" sh -c 'echo "Xvfb display: $DISPLAY" >&2; exec mono "$@"' - example/bin/Debug/net48/example.exe "$@"
    fi ;;
  *)
    echo "usage: $0 test | start [folder] [filter]" >&2; exit 2 ;;
esac
