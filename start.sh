#!/bin/bash
# Builds and starts the site on http://127.0.0.1:8080/ with its stand-ins: PostgreSQL behind the SQL Server
# stand-in (stubs/sqlserver, port 1433) and the WSdfonline stand-in (stubs/WSdfonline, port 8081).
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q src/RestApi.csproj
service postgresql start
su postgres -c "createuser -s $(id -un)" 2>/dev/null || true
createdb restapi 2>/dev/null && psql -q restapi -f src/App_Data/schema.sql
mkdir -p "$(sed -n 's/.*"FilesRoot" value="\(.*\)".*/\1/p' src/Web.config)"
PGHOST=/var/run/postgresql PGUSER=$(id -un) PGDATABASE=restapi node stubs/sqlserver/server.js &
MONO_IOMAP=all fastcgi-mono-server4 --socket=tcp:127.0.0.1:9000 \
  --applications=*:8080:/:$PWD/src,*:8081:/:$PWD/stubs/WSdfonline &
cat > /tmp/restapi-nginx.conf <<CONF
user www-data;
pid /tmp/restapi-nginx.pid;
events {}
http {
  client_max_body_size 50m;
  include /etc/nginx/fastcgi_params;
  fastcgi_param PATH_INFO "";
  fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
  server { listen 127.0.0.1:8080; root $PWD/src; location / { fastcgi_pass 127.0.0.1:9000; } }
  server { listen 127.0.0.1:8081; root $PWD/stubs/WSdfonline; location / { fastcgi_pass 127.0.0.1:9000; } }
}
CONF
nginx -c /tmp/restapi-nginx.conf -g 'daemon off;' &
wait
