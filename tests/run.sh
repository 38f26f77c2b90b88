#!/usr/bin/env bash
# Builds everything and runs all the tests under Mono; the last line is "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build WebM.slnx -nologo -v q || exit 1
export MONO_IOMAP=all
# The "internet" stand-in (proxy and FTP server) plays the remote services for the tests.
# It starts afresh from its seeded world and accounts, so every run sees the same state.
internet="$(pwd)/stubs/internet"
sh "$internet/down.sh" >/dev/null 2>&1
rm -rf "$internet/state/gwt.json" "$internet/state/world" "$internet/state/searchlog.jsonl"
sh "$internet/up.sh" || exit 1
trap 'sh "$internet/down.sh" >/dev/null' EXIT
cd tests/WebM.Tests/bin/Debug
results=$(mktemp)
run=()
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a -s "-screen 0 1280x1024x24")
"${run[@]}" mono xunit.console.exe WebM.Tests.dll -noappdomain -noshadow -xml "$results" "$@"
code=$?
python3 - "$results" "$code" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    total, failed, skipped, errors = (int(a.get(k, 0)) for k in ("total", "failed", "skipped", "errors"))
except Exception:
    total = failed = skipped = errors = 0
    failed = 1 if sys.argv[2] != "0" else 0
print(f"{total - failed - skipped} passed, {failed + errors} failed" + (f", {skipped} skipped" if skipped else ""))
PY
rm -f "$results"
exit $code
