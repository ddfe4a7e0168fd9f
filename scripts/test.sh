#!/usr/bin/env bash
# Builds everything, starts the test IMAP server and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build CaldeBex.slnx -c Release -nologo -v q
scripts/imap-server.sh start
trap 'scripts/imap-server.sh stop' EXIT
export MONO_IOMAP=all TORVINIA_EWS_ROOT=$(mktemp -d)
status=0
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/CaldeBex.Tests/bin/Release/net48/CaldeBex.Tests.dll -noshadow -xml tests/results.xml || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/results.xml').getroot().find('assembly')
print('%s passed, %s failed, %s skipped' % (a.get('passed'), a.get('failed'), a.get('skipped')))
PY
exit $status
