#!/usr/bin/env bash
# bash pg.sh start|stop: a PostgreSQL 15 server on 127.0.0.1:54329 for the tests and the example, with the
# role and database that their settings files name (zennotix, password zennotix).
set -e
bin=/usr/lib/postgresql/15/bin
dir=/tmp/zennotix-pg
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
case "$1" in
start)
	[ ! -f "$dir/data/postmaster.pid" ] || as_pg "$bin/pg_ctl" -D "$dir/data" -m fast stop
	rm -rf "$dir"
	mkdir -p "$dir"
	if [ "$(id -u)" = 0 ]; then chown postgres "$dir"; fi
	as_pg "$bin/initdb" -D "$dir/data" -U postgres --auth-local=trust --auth-host=scram-sha-256 >/dev/null
	as_pg "$bin/pg_ctl" -D "$dir/data" -l "$dir/log" -w -o "-c listen_addresses=127.0.0.1 -p 54329 -k $dir" start
	as_pg psql -h "$dir" -p 54329 -U postgres -q -v name=zennotix <<-'SQL'
		CREATE ROLE :"name" LOGIN PASSWORD :'name';
		CREATE DATABASE :"name" OWNER :"name";
	SQL
	;;
stop)
	as_pg "$bin/pg_ctl" -D "$dir/data" -m fast stop
	;;
esac
