#!/usr/bin/env bash
# Builds and starts the program with its stand-ins: Baidu and the task center on loopback (ports
# 8089 and 8090, given to the program through BAIDU_HOST and CENTER_HOST), stubs/ on PATH.
cd "$(dirname "$0")"
root=$PWD
dotnet build baidusearch.slnx -nologo -v q || exit 1
python3 stubs/baidu/baidu_stub.py 8089 &
baidu=$!
python3 stubs/taskcenter/center_stub.py 8090 &
center=$!
trap 'kill $baidu $center' EXIT
cd baidusearch/bin/Debug/net48
# The folder c: here stands in for drive C:.
mkdir -p c:
BAIDU_HOST=http://127.0.0.1:8089 CENTER_HOST=http://127.0.0.1:8090 MONO_IOMAP=all PATH="$root/stubs:$PATH" \
    xvfb-run -a -s "-screen 0 1024x768x24" mono baidusearch.exe
