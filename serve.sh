#!/bin/bash
# Serves the XRS service at http://localhost:8080/ and the stand-in report server at
# http://localhost:8080/ReportServer: fastcgi-mono-server4 (ASP.NET on Mono) behind nginx.
# Usage: ./serve.sh start | stop. Build first (xbuild All.sln).
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=${XRS_RUN:-/tmp/xrs-serve}
PORT=8080
FASTCGI=9000

stop() {
	for pid in "$RUN"/*.pid; do
		[ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
		rm -f "$pid"
	done
}

start() {
	stop
	mkdir -p "$RUN" "$ROOT/stubs/ReportServer/bin"
	cp "$ROOT/Ixtalia.XRS/bin/Ixtalia.XRS.dll" "$ROOT/stubs/ReportServer/bin/"
	cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
	access_log off;
	client_body_temp_path $RUN/body;
	fastcgi_temp_path $RUN/fastcgi;
	proxy_temp_path $RUN/proxy;
	uwsgi_temp_path $RUN/uwsgi;
	scgi_temp_path $RUN/scgi;
	server {
		listen 127.0.0.1:$PORT;
		root $ROOT/Ixtalia.XRS;
		location / {
			fastcgi_pass 127.0.0.1:$FASTCGI;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
	nohup fastcgi-mono-server4 "/applications=/:$ROOT/Ixtalia.XRS/,/ReportServer:$ROOT/stubs/ReportServer/" \
		"/socket=tcp:127.0.0.1:$FASTCGI" > "$RUN/fastcgi.log" 2>&1 &
	echo $! > "$RUN/fastcgi.pid"
	nginx -c "$RUN/nginx.conf" -p "$RUN"
	# The first call compiles the pages; wait until the service answers.
	for i in $(seq 60); do
		if curl -sf "http://localhost:$PORT/Service.asmx" > /dev/null; then
			return 0
		fi
		sleep 1
	done
	echo "the service did not start; see $RUN/fastcgi.log" >&2
	return 1
}

case "$1" in
	start) start ;;
	stop) stop ;;
	*) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
