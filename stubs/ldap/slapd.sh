#!/usr/bin/env bash
# Stand-in for Active Directory: starts or stops a local slapd (Debian's slapd) on 127.0.0.1.
#   slapd.sh start   starts it afresh, with only the base entries (base.ldif)
#   slapd.sh stop    stops it
# Settings (environment): LDAP_PORT (3890), LDAP_ADMIN_PW (secret), LDAP_DIR (its data folder,
# ${TMPDIR:-/tmp}/quarenor-ldap-<port>). See README.md.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
port="${LDAP_PORT:-3890}"
dir="${LDAP_DIR:-${TMPDIR:-/tmp}/quarenor-ldap-$port}"

stop() {
  if [ -f "$dir/slapd.pid" ]; then
    pid="$(cat "$dir/slapd.pid")"
    kill "$pid" 2>/dev/null || true
    for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    rm -f "$dir/slapd.pid"
  fi
}

case "$1" in
  start)
    stop
    rm -rf "$dir/data" && mkdir -p "$dir/data"
    cp "$here/exchange.schema" "$dir/"
    sed -e "s|@DIR@|$dir|g" -e "s|@ROOTPW@|${LDAP_ADMIN_PW:-secret}|" "$here/slapd.conf" > "$dir/slapd.conf"
    slapadd -q -f "$dir/slapd.conf" -l "$here/base.ldif"
    slapd -f "$dir/slapd.conf" -h "ldap://127.0.0.1:$port/"
    for i in $(seq 50); do
      ldapsearch -x -LLL -H "ldap://127.0.0.1:$port/" -b "dc=quarenor,dc=local" -s base dn >/dev/null 2>&1 && exit 0
      sleep 0.1
    done
    echo "slapd did not answer on 127.0.0.1:$port" >&2; exit 1 ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
