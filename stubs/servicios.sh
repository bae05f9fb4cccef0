# Sourced by start.sh and .ci/run: starts what the program needs on this machine.
# Firebird (Debian's firebird3.0-server), restarted with SYSDBA's password the program uses, and,
# where there is no display, Xvfb with openbox (frmEquipo needs a window manager to open).
pkill -x fbguard || true
pkill -x firebird || true
while pgrep -x firebird > /dev/null; do sleep 0.5; done
printf "create or alter user SYSDBA password 'YOUR_DB_PASSWORD';\ncommit;\n" > /tmp/oftacon-sysdba.sql
isql-fb -user SYSDBA -i /tmp/oftacon-sysdba.sql security.db
/usr/sbin/fbguard -daemon -forever
sleep 3
if [ -z "${DISPLAY:-}" ]; then
	export DISPLAY=:99
	pgrep -x Xvfb > /dev/null || { Xvfb :99 -screen 0 1280x800x24 > /dev/null 2>&1 & sleep 2; }
	pgrep -x openbox > /dev/null || { openbox > /dev/null 2>&1 & sleep 1; }
fi
