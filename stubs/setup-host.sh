#!/usr/bin/env bash
# Stand-ins for what Windows gives the program's start-up checks, so that they pass under Mono on Linux.
# Idempotent; run as root.
# - Fonts Tahoma, Arial, B Titr, B Homa, B Traffic: copies of DejaVu Sans under those names.
# - The registry record of .NET Framework 4.8 (Mono keeps HKLM as files).
# - kernel32's LoadLibrary, GetProcAddress and FreeLibrary, mapped to libdl's dlopen, dlsym and dlclose.
# - The update host updates.example, mapped to this machine in /etc/hosts.
set -euo pipefail

fonts=/usr/local/share/fonts/timeattendance
mkdir -p "$fonts"
for family in "Tahoma" "Arial" "B Titr" "B Homa" "B Traffic"; do
    file="$fonts/${family// /}.ttf"
    [ -f "$file" ] || /usr/bin/python3 - "$family" "$file" <<'PY'
import sys
from fontTools.ttLib import TTFont
family, out = sys.argv[1:]
font = TTFont('/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf')
for record in font['name'].names:
    if record.nameID in (1, 4, 16):
        record.string = family
    elif record.nameID == 6:
        record.string = family.replace(' ', '')
font.save(out)
PY
done
fc-cache -f "$fonts" >/dev/null

registry="/etc/mono/registry/LocalMachine/software/microsoft/net framework setup/ndp/v4/full"
mkdir -p "$registry"
echo '<values><value name="Release" type="int">528040</value></values>' > "$registry/values.xml"

mkdir -p ~/.mono
if ! grep -qs kernel32 ~/.mono/config; then
    cat > ~/.mono/config <<'XML'
<configuration>
  <dllmap dll="kernel32.dll">
    <dllentry dll="libdl.so.2" name="LoadLibrary" target="dlopen"/>
    <dllentry dll="libdl.so.2" name="GetProcAddress" target="dlsym"/>
    <dllentry dll="libdl.so.2" name="FreeLibrary" target="dlclose"/>
  </dllmap>
</configuration>
XML
fi

grep -qs updates.example /etc/hosts || echo "127.0.0.1 updates.example" >> /etc/hosts
