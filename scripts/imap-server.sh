#!/usr/bin/env bash
# Starts Debian's Dovecot as a private IMAP server for runs and tests of the IMAP export:
# 127.0.0.1, port ${IMAP_PORT:-1143}, no TLS, plaintext login, one user: tester@example.com / secret.
# Usage: scripts/imap-server.sh start|stop   (state lives in ${IMAP_DIR:-/tmp/torvinia-imap})
set -eu
dir=${IMAP_DIR:-/tmp/torvinia-imap}
port=${IMAP_PORT:-1143}
case "${1:-start}" in
stop)
  [ -f "$dir/dovecot.conf" ] && dovecot -c "$dir/dovecot.conf" stop || true
  exit 0 ;;
esac
mkdir -p "$dir/home"
chown nobody:nogroup "$dir/home"
echo "tester@example.com:{PLAIN}secret:65534:65534::$dir/home/tester" > "$dir/users"
cat > "$dir/dovecot.conf" <<CONF
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
protocols = imap
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
first_valid_uid = 100
mail_location = maildir:~/Maildir
namespace inbox {
  inbox = yes
  separator = /
}
passdb {
  driver = passwd-file
  args = scheme=PLAIN $dir/users
}
userdb {
  driver = passwd-file
  args = $dir/users
}
service imap-login {
  chroot =
  inet_listener imap {
    address = 127.0.0.1
    port = $port
  }
  inet_listener imaps {
    port = 0
  }
}
service anvil {
  chroot =
}
CONF
dovecot -c "$dir/dovecot.conf" stop 2>/dev/null || true
dovecot -c "$dir/dovecot.conf"
for i in $(seq 1 50); do
  (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && exit 0
  sleep 0.2
done
echo "dovecot did not start; see $dir/dovecot.log" >&2
exit 1
