#!/usr/bin/env bash
# DraroNo Web 例を 127.0.0.1 で起動する：例を作業フォルダに複写し、bin/ に comdrarono.dll と WebHost.exe を置いて配信する。
# 使い方（リポジトリのどこからでも）: bash examples/web/serve.sh [ポート 8080] [作業フォルダ /tmp/drarono-web]
# 先に dotnet build comdrarono/comdrarono.csproj が要る。止めるのは Ctrl+C。
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=${2:-/tmp/drarono-web}
mkdir -p "$dir" && cp -r "$here"/. "$dir"/ && mkdir -p "$dir/bin" "$dir/log"
cp "$here/../../comdrarono/bin/Debug/comdrarono.dll" "$dir/bin/"
mcs -nologo -out:"$dir/bin/WebHost.exe" -r:System.Web "$here/WebHost.cs"
exec mono "$dir/bin/WebHost.exe" 127.0.0.1 "${1:-8080}" "$dir"
