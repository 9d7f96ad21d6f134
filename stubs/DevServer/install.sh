# Sourced by setup.sh ($root): builds the DevServer stand-in into DATA_ROOT with Cynobex replaced
# by DevServer, with a DevServer.ini (PHP, localhost:8081, its www folder) if there is none.
# Tools.KillDevServer finds it by process name, which under Mono is "mono-sgen" for a managed .exe:
# mkbundle makes it a native program, so its name is DevServer.
dotnet build "$root/stubs/DevServer/DevServer.csproj" -c Release -nologo -v q -o "$root/stubs/DevServer/bin/out"
devserver="$HOME/.config/Oblador/DevServer"
mkdir -p "$devserver/www"
[ "$root/stubs/DevServer/bin/DevServer" -nt "$root/stubs/DevServer/bin/out/DevServer.exe" ] ||
	mkbundle --simple -o "$root/stubs/DevServer/bin/DevServer" "$root/stubs/DevServer/bin/out/DevServer.exe" \
		--machine-config /etc/mono/4.5/machine.config --config /etc/mono/config >/dev/null
cp --remove-destination "$root/stubs/DevServer/bin/DevServer" "$devserver/DevServer.exe"
[ -f "$devserver/DevServer.ini" ] || printf '[CONFIG]\nphp=/usr/bin/php\nhost=localhost\nport=8081\npath=%s\n' "$devserver/www" > "$devserver/DevServer.ini"
