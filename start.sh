#!/bin/bash
# Starts both zentatro sites: installs what is missing (Debian's mono-complete, mono-fastcgi-server4, nginx-light, mariadb-server,
# libjs-jquery), starts MariaDB (loading db/gcm.sql where gcm is missing), then each site in fastcgi-mono-server4 behind nginx on
# 127.0.0.1, and prints their addresses. Ports: ZENTATRO_PORT (8081) and PORTAL_PORT (8082).
set -e
cd "$(dirname "$0")"
PACKAGES="mono-complete mono-fastcgi-server4 nginx-light mariadb-server libjs-jquery curl"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $PACKAGES
fi
ROOT=$PWD
RUN=/tmp/zentatro-run
ZENTATRO_PORT=${ZENTATRO_PORT:-8081}
PORTAL_PORT=${PORTAL_PORT:-8082}

dotnet build src/portal_zentatro_visualizar_old/portal_zentatro_visualizar_old.csproj -nologo -v q

mariadb-admin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mariadb -e "USE gcm" 2>/dev/null || mariadb < db/gcm.sql

mkdir -p $RUN
[ -f $RUN/nginx.pid ] && kill "$(cat $RUN/nginx.pid)" 2>/dev/null && sleep 1 || true
SERVERS=""
start_site() { # site folder, public port, fastcgi port
    pkill -f "socket=tcp:127.0.0.1:$3" 2>/dev/null && sleep 1 || true
    nohup fastcgi-mono-server4 /applications=/:$ROOT/src/$1/ /socket=tcp:127.0.0.1:$3 > $RUN/$1.log 2>&1 &
    SERVERS="$SERVERS server { listen 127.0.0.1:$2; root $ROOT/src/$1; location / { include /etc/nginx/fastcgi_params;
        fastcgi_param PATH_INFO \"\"; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass 127.0.0.1:$3; } }"
}
start_site zentatro $ZENTATRO_PORT 9081
start_site portal_zentatro_visualizar_old $PORTAL_PORT 9082
cat > $RUN/nginx.conf <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http { access_log off; client_body_temp_path $RUN; fastcgi_temp_path $RUN; $SERVERS }
CONF
nginx -c $RUN/nginx.conf

for URL in "http://127.0.0.1:$ZENTATRO_PORT/Consulta_de_Folgas_F_rias___Colaborador.aspx" "http://127.0.0.1:$PORTAL_PORT/TB_COLABORADOR_LISTAGEM.aspx"; do
    for TRY in $(seq 60); do curl -sf -o /dev/null "$URL" && break; [ $TRY = 60 ] && exit 1; sleep 2; done
    echo "$URL"
done
