#!/usr/bin/env bash
# Starts the installation site on loopback: nginx in front of Mono's FastCGI server, and the page
# server (stubs/page-site) that stands in for the site the FromURL example loads.
# Usage: ./start.sh [--port PORT] [--root SITE_FOLDER] [--production]
#   --production lays out the stand-in production site (stubs/production) with the site under
#   Include/ and bin/Production.txt holding "true". Stops cleanly on Ctrl+C or SIGTERM.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=8080
root="$here/004_SyleToIncludeInstallation/src"
production=0
page=Default.aspx
while [ $# -gt 0 ]; do
	case "$1" in
		--port) port=$2; shift 2 ;;
		--root) root=$(cd "$2" && pwd); shift 2 ;;
		--production) production=1; shift ;;
		*) echo "usage: $0 [--port PORT] [--root SITE_FOLDER] [--production]" >&2; exit 2 ;;
	esac
done
[ -f "$root/bin/SyleTo.WebControls.dll" ] || { echo "$root/bin holds no build: run dotnet build first" >&2; exit 1; }

run=$(mktemp -d)
pids=()
stop() {
	trap - EXIT INT TERM
	for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done
	wait 2>/dev/null || true
	rm -rf "$run"
}
trap stop EXIT
trap 'exit 0' INT TERM

free_port() { python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])'; }
fcgi_port=$(free_port)
page_port=$(free_port)

if [ "$production" = 1 ]; then
	cp -r "$here/stubs/production" "$run/site"
	cp -r "$root" "$run/site/Include"
	cp -r "$root/bin" "$run/site/bin"
	printf 'true' > "$run/site/bin/Production.txt"
	root="$run/site"
	page=Include/Default.aspx
fi

cat > "$run/nginx.conf" <<CONF
daemon off;
user root;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
	access_log off;
	client_body_temp_path $run/body;
	server {
		listen 127.0.0.1:$port;
		root $root;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_pass 127.0.0.1:$fcgi_port;
		}
	}
}
CONF

python3 "$here/stubs/page-site/serve.py" "$page_port" > "$run/page-site.log" 2>&1 &
pids+=($!)
# From "/" with MONO_IOMAP=all: the code's bin paths lose their leading "/" under Mono and use backslashes.
(cd / && MONO_IOMAP=all http_proxy="http://127.0.0.1:$page_port" no_proxy="127.0.0.1,localhost" \
	exec fastcgi-mono-server4 /applications="/:$root" /socket="tcp:127.0.0.1:$fcgi_port" > "$run/fastcgi.log" 2>&1) &
pids+=($!)
nginx -c "$run/nginx.conf" -p "$run" &
pids+=($!)

for _ in $(seq 1 100); do
	if python3 -c "import socket; socket.create_connection(('127.0.0.1', $port), 1)" 2>/dev/null \
		&& python3 -c "import socket; socket.create_connection(('127.0.0.1', $fcgi_port), 1)" 2>/dev/null; then
		echo "Site started: http://127.0.0.1:$port/$page"
		wait -n "${pids[@]}" || true
		echo "a server stopped; the logs follow" >&2
		cat "$run"/*.log >&2
		exit 1
	fi
	sleep 0.2
done
echo "the site did not start" >&2
cat "$run"/*.log >&2
exit 1
