#!/bin/bash
# Stops the BusinessLink stand-in that start.sh started.
DIR="${BUSINESSLINK_DIR:-/tmp/businesslink-standin}"
[ -f "$DIR/standin.pid" ] && kill "$(cat "$DIR/standin.pid")" 2>/dev/null; rm -f "$DIR/standin.pid"; true
