#!/bin/bash
# Builds, tests and starts eTdsWizard and TRACES under Mono (see README.md).
#   ./run.sh test             build everything and run every test
#   ./run.sh wizard           start eTdsWizard
#   ./run.sh traces "<arg>"   start TRACES with its '~' separated argument
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
BIN=bin/Debug/net48

build() { dotnet build "$ROOT/eTdsWizard.sln" -c Debug -v q -nologo; }
# Imports the string values of a .reg file into Mono's registry, as running it does on Windows.
import_reg() {
    local key="" name value dir
    while IFS= read -r line; do
        line=${line%$'\r'}
        case "$line" in
        "[HKEY_CLASSES_ROOT\\"*)
            key=${line#"[HKEY_CLASSES_ROOT\\"}; key=${key%]}
            key=$(printf '%s' "${key//\\//}" | tr 'A-Z' 'a-z') ;;
        \"*\"=\"*\")
            name=${line%%\"=*}; name=${name#\"}; value=${line#*\"=\"}; value=${value%\"}
            dir="/etc/mono/registry/ClassesRoot/$key"
            mkdir -p "$dir" && printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$name" "$value" > "$dir/values.xml" ;;
        esac
    done < "$1"
}
# Lays out eTdsWizard's run folder where the program looks for its files: bin/ holds the build
# output; under Mono the application path "C:\eTds1718" is a folder of that name in the run folder,
# and Application.StartupPath + "\X" is the file "bin\X" beside bin/.
layout_wizard() {
    RUN="$ROOT/run/eTdsWizard"
    APP="$RUN/C:\\eTds1718"
    mkdir -p "$RUN/bin" "$APP"
    cp -r "$ROOT/002_1617/$BIN/." "$RUN/bin/"
}
# Under Xvfb when there is no display.
xrun() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a "$@"; fi; }

case "$1" in
test)
    build
    PKG=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
    cd "$ROOT/tests/eTdsWizard.Tests/$BIN"
    # The runner beside the tests: Application.StartupPath is then this folder, which holds ConfigFiles.
    cp "$PKG/xunit.runner.console/2.9.3/tools/net48/"xunit.* .
    LANG=en_GB.UTF-8 xvfb-run -a mono xunit.console.exe eTdsWizard.Tests.dll -noshadow -xml "$ROOT/TestResults.xml"
    ;;
wizard)
    build
    layout_wizard
    cd "$RUN"
    LANG=en_GB.UTF-8 xrun mono bin/eTdsWizard.exe
    ;;
traces)
    build
    RUN="$ROOT/run/TRACES"
    mkdir -p "$RUN"
    cp -r "$ROOT/003_TRACES/$BIN/." "$RUN/"
    cd "$RUN"
    import_reg json.reg || true
    LANG=en_GB.UTF-8 xrun mono TRACES.exe "$2"
    ;;
*)
    sed -n '2,5p' "$0"; exit 2 ;;
esac
