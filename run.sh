#!/bin/bash
# TELRELOR.Admin: install what is missing, create the database, build, start the site, run the tests.
#   bash run.sh test    fresh database, build, start the site, run the tests (what .ci/run calls)
#   bash run.sh start   build and start the site on http://127.0.0.1:8080/ with its database (created if missing)
#   bash run.sh stop    stop the site
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
RUN="/var/tmp/telrelor/run"
export MONO_IOMAP=all

install() {
    local need=""
    command -v mono >/dev/null || need="$need mono-complete"
    command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
    command -v nginx >/dev/null || need="$need nginx-light"
    command -v pg_ctlcluster >/dev/null || need="$need postgresql"
    if [ -n "$need" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
    fi
    [ -f "$ROOT/node_modules/blueimp-md5/js/md5.min.js" ] && [ -f "$ROOT/node_modules/bootstrap/dist/js/bootstrap.min.js" ] &&
        [ -f "$ROOT/node_modules/jquery/dist/jquery.min.js" ] || (cd "$ROOT" && npm install --silent --no-audit --no-fund)
}

database() {   # $1 = fresh: drop and create anew
    local ver; ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
    pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main >/dev/null
    pg_ctlcluster "$ver" main start 2>/dev/null || true
    su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname='telrelor'\"" | grep -q 1 ||
        su postgres -c "psql -qc \"CREATE ROLE telrelor LOGIN PASSWORD 'telrelor'\""
    if [ "$1" = fresh ]; then su postgres -c "dropdb --if-exists --force telrelor"; fi
    if ! su postgres -c "psql -qtAc \"SELECT 1 FROM pg_database WHERE datname='telrelor'\"" | grep -q 1; then
        su postgres -c "createdb -O telrelor telrelor"
        for f in schema seed; do
            PGPASSWORD=telrelor psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U telrelor -d "telrelor" -f "$ROOT/db/$f.sql" >/dev/null
        done
    fi
}

build() {
    dotnet build "$ROOT/src/TELRELOR.Admin.csproj" -nologo -v q
}

stop() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    sleep 1
}

start() {
    stop
    mkdir -p "$RUN" /var/tmp/telrelor/mail
    cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/src;
        index Login.aspx;
        charset utf-8;
        location /lib/ { alias $ROOT/node_modules/blueimp-md5/js/; }
        location /lib/bootstrap/ { alias $ROOT/node_modules/bootstrap/dist/; }
        location /lib/jquery/ { alias $ROOT/node_modules/jquery/dist/; }
        location /TreeGrid/ { alias $ROOT/stubs/TreeGrid/; }
        location /SWC.Admin/ { rewrite ^/SWC.Admin/(.*)\$ /\$1 last; }
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_index Login.aspx;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    cd "$ROOT/src"
    setsid nohup fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:9000 \
        > "$RUN/fastcgi.log" 2>&1 < /dev/null &
    echo $! > "$RUN/fastcgi.pid"
    cd "$ROOT"
    nginx -c "$RUN/nginx.conf" -p "$RUN"
    for i in $(seq 1 120); do
        curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:8080/Login.aspx" 2>/dev/null | grep -q 200 && break
        sleep 1
    done
    echo "site: http://127.0.0.1:8080/"
}

case "$1" in
    test)
        install; database fresh; build
        printf '<appSettings>\n  <add key="captchacode" value="test" />\n</appSettings>\n' > "$ROOT/src/appSettings.local.config"
        start
        SITE_URL="http://127.0.0.1:8080/" TELRELOR_DB="Host=127.0.0.1;Database=telrelor;Username=telrelor;Password=telrelor" \
            dotnet test "$ROOT/tests/TELRELOR.Admin.Tests.csproj" -nologo
        ;;
    start)
        install; database; build
        rm -f "$ROOT/src/appSettings.local.config"
        start
        ;;
    stop) stop ;;
    *) echo "usage: bash run.sh test|start|stop"; exit 2 ;;
esac
