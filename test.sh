#!/bin/bash
cd /work/main/tests && ALSOFT_DRIVERS=null timeout 900 xvfb-run -a -s "-screen 0 1280x720x24" dotnet test --logger "console;verbosity=normal" "$@" 2>&1 | grep -vE "^\s*$|Loaded Texture" | tail -${TAILN:-60}
