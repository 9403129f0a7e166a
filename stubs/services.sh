#!/usr/bin/env bash
# Starts the stand-ins for the servers the program talks to (see README) and readies the program
# folder given as $1: the sign-in files for $SIGNIN_EMAIL and the registry stand-in.
# Leaves MONO_REGISTRY_PATH for the caller in $RUN/env.
set -e
here=$(cd "$(dirname "$0")" && pwd)
prog=$1
RUN=${RUN:-$here/../run}
mkdir -p "$RUN"
grep -q 'www.docvendor.example' /etc/hosts || echo '127.0.0.1 www.docvendor.example ftp.logs.example ftp.logs.example.' >> /etc/hosts
if ! mariadb -e 'select 1' >/dev/null 2>&1; then
  (service mariadb start || (mysqld_safe >/dev/null 2>&1 &)) >/dev/null 2>&1
  for i in $(seq 30); do mariadb -e 'select 1' >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb < "$here/docvendor.sql"
if ! (exec 3<>/dev/tcp/127.0.0.1/80) 2>/dev/null; then
  nohup /usr/bin/python3 "$here/vendor_site.py" serve > "$RUN/vendor_site.log" 2>&1 &
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/21) 2>/dev/null; then
  nohup /usr/bin/python3 "$here/ftp_server.py" "$RUN/ftp" > "$RUN/ftp.log" 2>&1 &
fi
for port in 80 21; do
  for i in $(seq 20); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.5; done
done
# The Windows registry key the error log reads: the CPU name of this machine.
cpu=$(grep -m1 'model name' /proc/cpuinfo | cut -d: -f2- | sed 's/^ *//; s/&/\&amp;/g; s/</\&lt;/g')
key="$RUN/registry/LocalMachine/hardware/description/system/centralprocessor/0"
mkdir -p "$key" "$RUN/windir"
printf '<values>\n<value name="ProcessorNameString"\ntype="string">%s</value>\n</values>\n' "${cpu:-unknown}" > "$key/values.xml"
[ -z "$prog" ] || /usr/bin/python3 "$here/vendor_site.py" signin "$prog" "${SIGNIN_EMAIL:-user@docvendor.example}"
