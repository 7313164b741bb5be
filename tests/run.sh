#!/usr/bin/env bash
# Builds V2Get, then runs it as a user does in a fresh folder with its own enroll.bmp.
cd "$(dirname "$0")/.." && dotnet build src -nologo -v q || exit 1
app=$PWD/src/bin/Debug/net10.0/V2Get
t=$(mktemp -d) && trap 'rm -rf "$t"' EXIT && cd "$t" || exit 1
p=0 f=0
check() { n=$1; shift; if "$@"; then p=$((p + 1)); else f=$((f + 1)); echo "FAIL: $n"; fi; }
for i in $(seq 0 299); do printf "\\$(printf %o $((i * 7 % 256)))"; done >enroll.bmp

"$app" alice a.bin x log.txt; check "first run exits 0" [ $? = 0 ]
check "first copy" cmp enroll.bmp a.bin
seq 1000 >b.bin
"$app" bob b.bin x log.txt; check "second run exits 0" [ $? = 0 ]
check "copy over an existing file" cmp enroll.bmp b.bin
check "log holds both lines" cmp log.txt <(printf 'alice a.bin OK\nbob b.bin OK\n')

mkdir none && cd none
"$app" c c.bin x log.txt; check "no enroll.bmp exits 255" [ $? = 255 ]
check "no output or log without enroll.bmp" [ -z "$(ls)" ]
cd ..
"$app" d d.bin x; check "no log file exits 255" [ $? = 255 ]
check "copy made before the log fails" cmp enroll.bmp d.bin

echo "$p passed, $f failed"
[ $f = 0 ]
