#!/usr/bin/env bash
# Starts the program as a clinic would, with its stand-ins from stubs/: Firebird with the demo
# databases (made when missing), the web service stand-in, the device stand-ins beside the program,
# a display when there is none. The program runs from /var/tmp/oftacon/bin, started in
# /var/tmp/oftacon (which holds c:\pdf and C:\belderix), with its temp folder in /var/tmp/oftacon/tmp.
set -e
top=$(cd "$(dirname "$0")" && pwd)
run=/var/tmp/oftacon
datos=/var/lib/firebird/3.0/data
for p in src/OftaCon.csproj stubs/DemoData stubs/WebServer stubs/DeviceTool; do
	dotnet build -v q -nologo "$top/$p" > /dev/null
done
. "$top/stubs/servicios.sh"
mkdir -p "$run/bin" "$run/tmp" "$run/imagenet" "$run/c:\\pdf" "$run/C:\\belderix"
[ -f "$datos/usuarios.fdb" ] || mono "$top/stubs/DemoData/bin/Debug/net48/DemoData.exe" "$datos" "$top/db" "$run/imagenet/ImageNet.exe"
pgrep -f "WebServer.exe http://127.0.0.1:8028/" > /dev/null ||
	{ mono "$top/stubs/WebServer/bin/Debug/net48/WebServer.exe" http://127.0.0.1:8028/ "localhost:$datos/usuarios.fdb" "$run/web.log" & }
cp -r "$top/src/bin/Debug/net48/." "$run/bin/"
for n in oftaloptotype oftalcap oftalstream oftalhdmi WordOft BeldeRix_Wacom OftaWebCam oftalscan; do
	cp "$top/stubs/DeviceTool/bin/Debug/net48/DeviceTool.exe" "$run/bin/$n.exe"
done
cp "$top/stubs/DeviceTool/bin/Debug/net48/DeviceTool.exe" "$run/imagenet/ImageNet.exe"
cat > "$run/bin/OftaCon.exe.config" <<CONFIG
<?xml version="1.0" encoding="utf-8"?>
<configuration>
	<appSettings>
		<add key="BaseUsuarios" value="localhost:$datos/usuarios.fdb" />
		<add key="sHttpDB" value="http://127.0.0.1:8028" />
		<add key="sHttpIMG" value="http://127.0.0.1:8028" />
	</appSettings>
</configuration>
CONFIG
cd "$run"
TMPDIR="$run/tmp" exec mono "$run/bin/OftaCon.exe"
