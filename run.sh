#!/bin/bash
# Builds, tests and starts eTdsWizard and TRACES under Mono (see README.md).
#   ./run.sh test             build everything and run every test
#   ./run.sh wizard           start eTdsWizard
#   ./run.sh traces "<arg>"   start TRACES with its '~' separated argument
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
BIN=bin/Debug/net48

FVU_JAR=TDS_STANDALONE_FVU_5.7.jar
TRACES_JAR=TRACES-PDF-CONVERTERV1.4L.jar
# A Debian package when its command is missing: Java (the JDK, which builds the Java stand-ins), pdftk (the merge utility).
need() {
    command -v "$1" >/dev/null && return
    local SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
    $SUDO apt-get update -q && DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q "$2"
}
# Builds the Java stand-in stubs/<class>/<class>.java into stubs/<class>/bin/<jar>.
build_jar() {
    local D="$ROOT/stubs/$1"
    rm -rf "$D/bin" && mkdir -p "$D/bin/classes"
    javac -d "$D/bin/classes" "$D/$1.java" && jar cfe "$D/bin/$2" "$1" -C "$D/bin/classes" .
}
build() {
    dotnet build "$ROOT/eTdsWizard.sln" -c Debug -v q -nologo
    need javac default-jdk-headless
    need pdftk pdftk-java
    build_jar FVU "$FVU_JAR"
    build_jar TracesPdfConverter "$TRACES_JAR"
}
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
    cp -r "$ROOT/eTdsWizard/$BIN/." "$RUN/bin/"
    cp -r "$ROOT/eTdsWizard/Templates" "$ROOT/eTdsWizard/Samples" "$APP/"
    cp "$RUN/bin/DemoCS.sys" "$RUN/bin\\DemoCS.sys"
    cp "$RUN/bin/DemoCSI.sys" "$RUN/bin\\DemoCSI.sys"
    mkdir -p "$APP/FVU" && cp "$ROOT/stubs/FVU/bin/$FVU_JAR" "$APP/FVU/"
    cp "$ROOT/stubs/TracesPdfConverter/bin/$TRACES_JAR" "$APP/"
    # The merge utility is pdftk, checked as "C:\eTds1718/pdftk.exe" and started by Mono as "C:/eTds1718/pdftk.exe": under both names.
    mkdir -p "$RUN/C:/eTds1718"
    ln -sfn "$(command -v pdftk)" "$APP/pdftk.exe" && ln -sfn "$(command -v pdftk)" "$RUN/C:/eTds1718/pdftk.exe"
    for X in QS ShowMyPC ReadFVUConsol DSLite ePayment; do launcher "bin\\$X.exe" "bin/$X.exe"; done
    launcher "bin\\Captcha.exe" "bin/Captcha.exe " "bin\\Correction\\eTdsCorrection.exe" "C:\\eTdsDNF1718\\eTdsDNF1718.exe" \
        "C:\\eTds1718\\CheckJava.bat" "C:\\eTds1718/Correction\\eTdsCorrection.exe" "C:\\eTds1718/C:\\ITRWizard1718\\ITRWizard.exe"
    # Mono starts "C:\X\Y" as /X/Y.
    launcher /eTdsDNF1718/eTdsDNF1718.exe /eTds1718/CheckJava.bat /eTds1718/Correction/eTdsCorrection.exe \
        /eTds1718/C:/ITRWizard1718/ITRWizard.exe
    # A downloaded upgrade is written as "bin\Upgrade\X.exe" and started as bin/Upgrade/X.exe.
    mkdir -p "$RUN/bin/Upgrade"
    for X in Upgrade ExcelCorrection; do ln -sfn "../../bin\\Upgrade\\$X.exe" "$RUN/bin/Upgrade/$X.exe"; done
    for X in "$RUN"/bin/HTML/*.htm; do cp "$X" "$RUN/C:\\eTds1718\\HTML\\${X##*/}"; done
}
# Installs the launcher stand-in (stubs/Launcher) under each name given: in the run folder, or absolute.
launcher() {
    local f s
    for f in "$@"; do
        s=; if [ "${f#/}" = "$f" ]; then f="$RUN/$f"; elif [ "$(id -u)" != 0 ]; then s=sudo; fi
        $s mkdir -p "$(dirname "$f")" && $s cp "$ROOT/stubs/Launcher/$BIN/Launcher.exe" "$f" && $s chmod +x "$f"
    done
}
# Under Xvfb when there is no display.
xrun() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a "$@"; fi; }

case "$1" in
test)
    build
    PKG=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
    cd "$ROOT/tests/eTdsWizard.Tests/$BIN"
    # The runner beside the tests, so that Application.StartupPath is their folder, as bin/ is the program's.
    cp "$PKG/xunit.runner.console/2.9.3/tools/net48/"* .
    # One test at a time: tests change PATH, which the programs other tests start depend on.
    LANG=en_GB.UTF-8 xvfb-run -a mono xunit.console.exe \
        eTdsWizard.Tests.dll -noshadow -parallel none -xml "$ROOT/TestResults.xml"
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
    cp -r "$ROOT/TRACES/$BIN/." "$RUN/"
    cd "$RUN"
    import_reg json.reg || true
    LANG=en_GB.UTF-8 xrun mono TRACES.exe "$2"
    ;;
*)
    sed -n '2,5p' "$0"; exit 2 ;;
esac
