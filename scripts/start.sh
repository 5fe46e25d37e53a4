#!/usr/bin/env bash
# Starts the web site (006 with the form plug-ins) on http://127.0.0.1:8080/: MariaDB if it is not
# running, a build if the site's DLL is missing or a source changed since start.sh last built, the
# site folder run/site (bin, markup, Web.config, jQuery), fastcgi-mono-server4 on 127.0.0.1:9080 and nginx
# in front.
# scripts/stop.sh stops what this started. SO_RUN (run folder), SO_PORT (8080) and SO_DB (database
# name, secondopinion) let a test start its own copy.
set -eu
cd "$(dirname "$0")/.."
root=$(pwd)
run=${SO_RUN:-$root/run}
port=${SO_PORT:-8080}
fcgi=$((port + 1000))
db=${SO_DB:-secondopinion}
site=$run/site
url=http://127.0.0.1:$port/signin.aspx
mkdir -p "$root/run" "$run/logs" "$run/nginx" "$run/data/documents" "$run/data/vitalpdf"

if [ -f "$run/fastcgi.pid" ] && kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null; then
  echo "Already running: $url"
  exit 0
fi

if ! mysqladmin ping --silent >/dev/null 2>&1; then touch "$run/mariadb.started"; fi
bash scripts/mariadb.sh

stamp=$root/run/build.stamp
if [ ! -f 006_SecondOpinion/bin/Debug/SecondOpinion.dll ] || [ ! -f "$stamp" ] ||
   [ -n "$(find 0*/src 0*/*.csproj stubs -newer "$stamp" \( -name '*.cs' -o -name '*.csproj' \) -not -path '*/obj/*' | head -1)" ]; then
  dotnet build SecondOpinion.sln -nologo -v q
  touch "$stamp"
fi

# jQuery (package.json, pinned by package-lock.json) from the npm registry into the site's scripts/.
if [ ! -f node_modules/jquery/dist/jquery.min.js ]; then npm ci --no-audit --no-fund; fi

rm -rf "$site"
mkdir -p "$site/bin"
cp -r 006_SecondOpinion/web/. "$site/"
cp node_modules/jquery/dist/jquery.min.js "$site/scripts/"
(cd 006_SecondOpinion/src/SecondOpinion && find . -name '*.aspx' -exec cp --parents {} "$site/" \;)
for part in 009_FormPluginXRay 010_DalneTra 011_WoundCAREProtocol 013_SecondOpinionReporting 006_SecondOpinion; do
  if ls $part/bin/Debug/*.dll >/dev/null 2>&1; then cp $part/bin/Debug/*.dll "$site/bin/"; fi
done
# The code links to these pages by lower-case paths (bstrap/signin.aspx, bstrap2/dashboard.aspx,
# bstrap/patientportal/patientportal.aspx, integrations/fitbit/fitbitauthorization.aspx), which Mono
# finds only after the page was once opened under its own case: links in those cases reach them (and
# the COVID e-mail templates the code reads from bstrap/).
ln -s bStrap "$site/bstrap"
ln -s bStrap2 "$site/bstrap2"
ln -s patientPortal "$site/bStrap/patientportal"
ln -s PatientPortal.aspx "$site/bStrap/patientPortal/patientportal.aspx"
ln -s Fitbit "$site/integrations/fitbit"
ln -s FitbitAuthorization.aspx "$site/integrations/Fitbit/fitbitauthorization.aspx"
sed -e "s#@RUN@#$run#g" -e "s#@DB@#$db#g" -e "s#@PORT@#$port#g" 006_SecondOpinion/web/Web.config > "$site/Web.config"

export MONO_IOMAP=all
cd "$run"
setsid fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi </dev/null >"$run/logs/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cd "$root"

cat > "$run/nginx/nginx.conf" <<EOF
user $(id -un);
pid $run/nginx/nginx.pid;
error_log $run/logs/nginx-error.log;
events {}
http {
  access_log $run/logs/nginx-access.log;
  client_body_temp_path $run/nginx/body;
  fastcgi_temp_path $run/nginx/fastcgi;
  proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi;
  scgi_temp_path $run/nginx/scgi;
  client_max_body_size 100m;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_read_timeout 300;
    }
  }
}
EOF
if [ -f "$run/nginx/nginx.pid" ]; then nginx -e "$run/logs/nginx-error.log" -c "$run/nginx/nginx.conf" -s stop || true; sleep 1; fi
nginx -e "$run/logs/nginx-error.log" -c "$run/nginx/nginx.conf"

# The first request starts the application (Global.asax: database created and seeded if missing).
for i in $(seq 300); do
  code=$(curl -s -o /dev/null -w '%{http_code}' -m 300 "$url" || true)
  case $code in 000|502|503|504) sleep 1 ;; *) break ;; esac
done
echo "Site: $url (HTTP $code; logs in $run/logs)"
