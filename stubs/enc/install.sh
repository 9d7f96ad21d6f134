# Sourced by setup.sh ($root, $common): builds the encoding detector stand-in into tools\enc.exe.
dotnet build "$root/stubs/enc/enc.csproj" -c Release -nologo -v q -o "$root/stubs/enc/bin/out"
mkdir -p "$common/tools"
cp "$root/stubs/enc/bin/out/enc.exe" "$common/tools/enc.exe"
