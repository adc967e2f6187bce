#!/usr/bin/env bash
# ./run.sh test     installs what is missing, builds, runs the tests (under Xvfb when there is no display)
# ./run.sh start    starts the stand-ins and the program on the current display
# ./run.sh example  starts the stand-ins and the counter example (member lookup, receipt, day-end slip)
set -e
cd "$(dirname "$0")"
top=$PWD
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo

need=""
for p in mono-devel xvfb xauth libgdiplus fonts-wqy-zenhei gcc openssl locales; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  $sudo apt-get update
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y $need
fi
# the hosts that the program names, on this machine where the stand-ins answer
grep -q "org-api.example" /etc/hosts ||
  echo "127.0.0.1 org-api.example aliyun_id_photo_bucket.oss.aliyuncs.com" | $sudo tee -a /etc/hosts >/dev/null

# the organisation service answers on https: the stand-in's certificate for org-api.example, made once,
# where Mono's HttpListener looks for port 8110's, and trusted by Mono for this user
certs=~/.config/.mono/httplistener
if [ ! -f "$certs/8110.cer" ]; then
  mkdir -p "$certs"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=org-api.example" \
    -addext "subjectAltName=DNS:org-api.example" -keyout "$certs/8110.key" -out "$certs/8110.pem" 2>/dev/null
  openssl rsa -in "$certs/8110.key" -outform PVK -pvk-none -out "$certs/8110.pvk" 2>/dev/null
  openssl x509 -in "$certs/8110.pem" -outform DER -out "$certs/8110.cer"
  cert-sync --quiet --user "$certs/8110.pem"
fi

# esc_print cuts a name by the bytes of the ANSI code page, 936 (GBK) on a Chinese Windows; under Mono that is the locale's
locale -a | grep -qix zh_CN.gbk || $sudo localedef -i zh_CN -f GBK zh_CN.GBK
export LC_ALL=zh_CN.GBK DOTNET_CLI_UI_LANGUAGE=en

export MONO_IOMAP=all   # backslash paths; drive C: is the folder "C:" where the program runs
export WINSPOOL_DIR=${WINSPOOL_DIR:-/tmp/pos-printer}
mkdir -p "$WINSPOOL_DIR"

stands() {
  (cd stubs/bin/Debug/net48 && exec mono stubs.exe) &
  stub=$!
  trap 'kill $stub 2>/dev/null' EXIT
  sleep 3
}

case "$1" in
  test)
    dotnet build tests/pos.Tests.csproj
    if [ -n "$DISPLAY" ]; then dotnet test tests/pos.Tests.csproj --no-build
    else xvfb-run -a dotnet test tests/pos.Tests.csproj --no-build; fi
    ;;
  start)
    dotnet build src/pos.csproj && dotnet build stubs/stubs.csproj
    stands
    cd src/bin/Debug/net48 && mkdir -p C: && mono pos.exe
    ;;
  example)
    dotnet build examples/counter/counter.csproj && dotnet build stubs/stubs.csproj
    stands
    cd examples/counter/bin/Debug/net48 && mkdir -p C: && LD_LIBRARY_PATH="$top/stubs/bin/Debug/net48" mono counter.exe
    echo "printed into $WINSPOOL_DIR:"; ls -l "$WINSPOOL_DIR"
    ;;
  *)
    sed -n '2,4p' "$0"; exit 2
    ;;
esac
