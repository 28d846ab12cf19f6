#!/bin/bash
# Serves the station at http://127.0.0.1:8080/: nginx in front of fastcgi-mono-server4 on 127.0.0.1:9000.
# "./start.sh stop" stops both.
set -e
cd "$(dirname "$0")"

if [ "$1" = stop ]; then
    [ -f obj/nginx.pid ] && nginx -p "$PWD/" -c nginx.conf -s stop
    [ -f obj/fastcgi.pid ] && kill "$(cat obj/fastcgi.pid)" && rm obj/fastcgi.pid
    exit 0
fi

./setup.sh
dotnet build -nologo -v q TimeStation.csproj
mkdir -p obj
[ -f obj/fastcgi.pid ] && kill -0 "$(cat obj/fastcgi.pid)" 2>/dev/null || {
    fastcgi-mono-server4 /applications=/:"$PWD" /socket=tcp:127.0.0.1:9000 > obj/fastcgi.log 2>&1 &
    echo $! > obj/fastcgi.pid
}
[ -f obj/nginx.pid ] && kill -0 "$(cat obj/nginx.pid)" 2>/dev/null || nginx -p "$PWD/" -c nginx.conf

for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && exit 0
    sleep 1
done
echo "The station did not answer at http://127.0.0.1:8080/; see obj/fastcgi.log" >&2
exit 1
