#!/bin/bash
# 构建网站，启动 fastcgi-mono-server4（127.0.0.1:9000）和 nginx（http://127.0.0.1:8080/）
# 停止本脚本即停止两者
set -e
cd "$(dirname "$0")"
dotnet build WebCore

prefix=$(mktemp -d)
fastcgi-mono-server4 /applications=/:"$PWD/WebCore" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$prefix" -c "$PWD/nginx.conf" &
web=$!
trap 'kill $fastcgi $web 2>/dev/null; rm -rf "$prefix"' EXIT
trap 'exit 0' INT TERM
wait
