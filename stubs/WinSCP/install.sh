# Sourced by setup.sh ($root): installs the WinSCP stand-ins (console WinSCP.com, window WinSCP.exe,
# both handing on to lftp) where the WinScpPath setting points.
mkdir -p /usr/local/lib/winscp
install -m 755 "$root/stubs/WinSCP/WinSCP.com" "$root/stubs/WinSCP/WinSCP.exe" /usr/local/lib/winscp/
