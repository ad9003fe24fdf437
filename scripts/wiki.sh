#!/usr/bin/env bash
# Starts (or stops) a MediaWiki from Debian's "mediawiki" package for the Wiki format:
# installed once with an SQLite database under $WIKI_DIR, uploads enabled, served by `php -S`
# on 127.0.0.1:$WIKI_PORT. MW_CONFIG_FILE points MediaWiki at the LocalSettings.php that
# install.php wrote there, so nothing under /etc changes.
#   scripts/wiki.sh start | stop
set -euo pipefail
WIKI_DIR=${WIKI_DIR:-/tmp/prirenor-wiki}
WIKI_PORT=${WIKI_PORT:-8089}
WIKI_USER=${WIKI_USER:-Admin}
WIKI_PASSWORD=${WIKI_PASSWORD:-prirenor-wiki-secret}
MW=/usr/share/mediawiki

case "${1:-start}" in
start)
  if [ ! -f "$WIKI_DIR/LocalSettings.php" ]; then
    mkdir -p "$WIKI_DIR/data" "$WIKI_DIR/images"
    php "$MW/maintenance/install.php" --dbtype sqlite --dbpath "$WIKI_DIR/data" --dbname wiki \
      --server "http://127.0.0.1:$WIKI_PORT" --scriptpath "" --lang en --confpath "$WIKI_DIR" \
      --pass "$WIKI_PASSWORD" "PrireNor Wiki" "$WIKI_USER" >"$WIKI_DIR/install.log"
    cat >>"$WIKI_DIR/LocalSettings.php" <<SETTINGS
\$wgEnableUploads = true;
\$wgUploadDirectory = "$WIKI_DIR/images";
SETTINGS
  fi
  MW_CONFIG_FILE="$WIKI_DIR/LocalSettings.php" nohup php -S "127.0.0.1:$WIKI_PORT" -t "$MW" >"$WIKI_DIR/server.log" 2>&1 &
  echo $! >"$WIKI_DIR/server.pid"
  for _ in $(seq 50); do
    curl -sf "http://127.0.0.1:$WIKI_PORT/api.php?action=query&meta=siteinfo&format=json" >/dev/null && break
    sleep 0.2
  done
  echo "MediaWiki on http://127.0.0.1:$WIKI_PORT/ (user $WIKI_USER)"
  ;;
stop)
  [ -f "$WIKI_DIR/server.pid" ] && kill "$(cat "$WIKI_DIR/server.pid")" 2>/dev/null || true
  rm -f "$WIKI_DIR/server.pid"
  ;;
esac
