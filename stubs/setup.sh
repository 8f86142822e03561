#!/usr/bin/env bash
# Installs the Debian packages that the build needs (libcurl and a C compiler for the xcurl shim). Idempotent.
set -u
need=""
for p in libcurl4-openssl-dev gcc libc6-dev; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  (apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need) >/dev/null || { echo "setup: could not install$need"; exit 1; }
fi
exit 0
