#!/bin/sh
# Stops the local "internet" stand-in started by up.sh (the proxy and the FTP server, by the pids in state/).
cd "$(dirname "$0")"
for name in proxy ftp; do
    if [ -f "state/$name.pid" ]; then
        kill "$(cat "state/$name.pid")" 2>/dev/null && echo "stopped $name"
        rm -f "state/$name.pid"
    fi
done
