#!/bin/sh
# Starts WebM under Mono with the local "internet" stand-in (stubs/internet) playing the remote services.
# Build first: dotnet build WebM.slnx. Ports: PROXY_PORT (default 3128), FTP_PORT (default 2121).
set -e
cd "$(dirname "$0")"
export PROXY_PORT="${PROXY_PORT:-3128}" FTP_PORT="${FTP_PORT:-2121}"
APP=002_WebM/bin/Debug
[ -f "$APP/WebM.exe" ] || { echo "$APP/WebM.exe is missing: run 'dotnet build WebM.slnx' first" >&2; exit 1; }
sh stubs/internet/up.sh
# WebM reaches the stand-in only through its own proxy setting: add the three keys to Settings.ini when absent.
/usr/bin/python3 - "$APP/Settings.ini" "$PROXY_PORT" <<'PY'
import os, re, sys
path, port = sys.argv[1], sys.argv[2]
text = open(path, encoding='latin-1').read() if os.path.exists(path) else ''
m = re.search(r'^[ \t]*\[Settings\][ \t]*$', text, re.M | re.I)
if not m:
    text += ('\n' if text and not text.endswith('\n') else '') + '[Settings]\n'
    m = re.search(r'^\[Settings\]$', text, re.M)
end = re.search(r'^\s*\[', text[m.end():], re.M)
section, values, missing = text[m.end():m.end() + end.start()] if end else text[m.end():], {}, ''
for key, value in (('Use Manual Proxy', '1'), ('Proxy Host', '127.0.0.1'), ('Proxy Port', port)):
    found = re.search(r'^\s*%s\s*=(.*)$' % re.escape(key), section, re.M | re.I)
    values[key] = found.group(1).strip() if found else value
    missing += '' if found else '\n%s=%s' % (key, value)
text = text[:m.end()] + missing + text[m.end():]
open(path, 'w', encoding='latin-1').write(text)
print('WebM proxy (%s): Use Manual Proxy=%s, Proxy Host=%s, Proxy Port=%s' % (path, values['Use Manual Proxy'], values['Proxy Host'], values['Proxy Port']))
PY
echo "Stop the stand-in afterwards with: sh stubs/internet/down.sh"
cd "$APP"
if [ -z "$DISPLAY" ]; then
    MONO_IOMAP=all exec xvfb-run -a -s "-screen 0 1280x1024x24" mono WebM.exe
else
    MONO_IOMAP=all exec mono WebM.exe
fi
