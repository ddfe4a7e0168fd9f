#!/usr/bin/env bash
# Builds everything, starts the test IMAP server and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build CaldeBex.slnx -c Release -nologo -v q
scripts/imap-server.sh start
trap 'scripts/imap-server.sh stop' EXIT
export MONO_IOMAP=all TORVINIA_EWS_ROOT=$(mktemp -d)
# The runner is copied beside the tests and runs them in its own domain (-noappdomain): unloading a separate
# test domain makes Mono finalize GDI+ fonts, which can crash libgdiplus.
bin=tests/CaldeBex.Tests/bin/Release/net48
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.{console.exe,console.exe.config,runner.utility.net452.dll,runner.reporters.net452.dll} $bin/
# libgdiplus sometimes aborts the runner when a font is finalized ("double free or corruption" in GdipDeleteFont),
# during the run or after the results are written: a run that leaves no results is run once more, and the results
# decide the outcome.
for try in 1 2; do
  rm -f tests/results.xml
  timeout -k 10 300 xvfb-run -a mono $bin/xunit.console.exe $bin/CaldeBex.Tests.dll -noappdomain -xml tests/results.xml || echo "The test runner exited with $?."
  [ -f tests/results.xml ] && break
done
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse('tests/results.xml').getroot().find('assembly')
print('%s passed, %s failed, %s skipped' % (a.get('passed'), a.get('failed'), a.get('skipped')))
sys.exit(0 if int(a.get('total')) > 0 and a.get('failed') == '0' and a.get('errors') == '0' else 1)
PY
