#!/usr/bin/env bash
# One command for the whole project (see README.md):
#   ./run.sh test                  install what is missing, start the services, build everything, run the tests
#   ./run.sh start PROGRAM [ARGS]  start one program under Mono (PROGRAM: main, ksef, sms)
#   ./run.sh services              only install and start the services (PostgreSQL, the SQL Server stand-in, Xvfb …)
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
export LANG=pl_PL.UTF-8 MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 DOTNET_CLI_UI_LANGUAGE=en
export KSEF_STANDIN_DIR="${KSEF_STANDIN_DIR:-$ROOT/out/ksef-standin}"
LOGS=$ROOT/out/logs

install() {
  local need=()
  for p in mono-complete xvfb libgdiplus postgresql wkhtmltopdf poppler-utils locales imagemagick python3-aiosmtpd python3-pyftpdlib mariadb-server zbar-tools; do
    dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || need+=("$p")
  done
  command -v npm >/dev/null || need+=(npm)
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
  fi
  if ! locale -a 2>/dev/null | grep -qi '^pl_PL.utf8$'; then
    sed -i 's/^# *pl_PL.UTF-8/pl_PL.UTF-8/' /etc/locale.gen && locale-gen >/dev/null
  fi
}

build() {
  dotnet build "$ROOT/ValraNex.sln" -c Debug -nologo -v q
}

wait_port() { for _ in $(seq 1 60); do (echo >"/dev/tcp/${2:-127.0.0.1}/$1") 2>/dev/null && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }

services() {
  mkdir -p "$LOGS"
  # PostgreSQL: Debian's cluster, under the SQL Server stand-in.
  sh "$ROOT/stubs/SqlServer/pg-setup.sh"
  # The SQL Server stand-in (TDS on 127.0.0.1:1433) and the schema, loaded into an empty database.
  if ! (echo >/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    nohup dotnet "$ROOT/out/stubs/SqlServer/SqlServer.dll" >"$LOGS/sqlserver.log" 2>&1 &
    wait_port 1433
  fi
  if ! psql -U postgres -tAc "select 1 from pg_database where datname='valranex'" | grep -q 1; then
    dotnet "$ROOT/out/stubs/SqlServer/SqlServer.dll" --load "$ROOT/database/schema.sql" --database valranex
  fi
  # The mail server stand-in (the programs' mail settings point at 127.0.0.1:2525; login warsztat / tajne, or none;
  # messages land in out/logs/smtp.log).
  if ! (echo >/dev/tcp/127.0.0.1/2525) 2>/dev/null; then
    PYTHONUNBUFFERED=1 nohup /usr/bin/python3 "$ROOT/stubs/Smtp/smtp.py" >"$LOGS/smtp.log" 2>&1 &
    wait_port 2525
  fi
  # The reminder tool's own SMS centre: its host name points at this machine, with local HTTP and FTP servers
  # over out/smscentrum (messages land in smsCentrum/dowyslania, account balances are smsCentrum/klienci/*.txt).
  grep -q ' files.example$' /etc/hosts || echo '127.0.0.1 files.example' >>/etc/hosts
  mkdir -p "$ROOT/out/smscentrum/smsCentrum/dowyslania" "$ROOT/out/smscentrum/smsCentrum/klienci"
  if ! (echo >/dev/tcp/127.0.0.1/21) 2>/dev/null; then
    nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -d "$ROOT/out/smscentrum/smsCentrum" -w -u smscentrum -P FTP_PASSWORD >"$LOGS/ftp.log" 2>&1 &
    wait_port 21
  fi
  if ! (echo >/dev/tcp/127.0.0.1/80) 2>/dev/null; then
    nohup /usr/bin/python3 -m http.server 80 --bind 127.0.0.1 --directory "$ROOT/out/smscentrum" >"$LOGS/http.log" 2>&1 &
    wait_port 80
  fi
  # The product's web host for published service orders (the print window's "Publikuj na www"): its name points at a
  # loopback address of its own (127.0.0.1:21 is the SMS centre's), with an FTP server over out/zlecenia that takes the
  # account the code names.
  grep -q ' zlecenia.example$' /etc/hosts || echo '127.0.0.2 zlecenia.example' >>/etc/hosts
  mkdir -p "$ROOT/out/zlecenia"
  if ! (echo >/dev/tcp/127.0.0.2/21) 2>/dev/null; then
    nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.2 -p 21 -d "$ROOT/out/zlecenia" -w -u '<ftp-user>' -P '<ftp-password>' >"$LOGS/ftp-zlecenia.log" 2>&1 &
    wait_port 21 127.0.0.2
  fi
  # MariaDB for BazarNEX (the products' web shop), reached by the name the code uses.
  grep -q ' bazar.example$' /etc/hosts || echo '127.0.0.1 bazar.example' >>/etc/hosts
  (echo >/dev/tcp/127.0.0.1/3306) 2>/dev/null || service mariadb start >/dev/null
  mysql -u root <"$ROOT/database/bazar_mysql.sql"
  # The Windows Desktop runtime that the main window checks before it starts the KSeF helper, recorded in Mono's
  # registry as an installed system has it.
  [ -f /etc/mono/registry/LocalMachine/software/dotnet/setup/installedversions/x64/sharedfx/microsoft.windowsdesktop.app/values.xml ] ||
    csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\dotnet\Setup\InstalledVersions\x64\sharedfx\Microsoft.WindowsDesktop.App").SetValue("8.0.23", 1);' >/dev/null
  # A display for the windows.
  if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:99
    pgrep -f "Xvfb :99" >/dev/null || { nohup Xvfb :99 -screen 0 1280x1024x24 >"$LOGS/xvfb.log" 2>&1 & sleep 1; }
  fi
}

case "${1:-}" in
  test)
    install; build; services
    dotnet test "$ROOT/tests/Tests.csproj" --no-build -nologo
    ;;
  services)
    install; services
    ;;
  start)
    prog=${2:-}; shift 2 || true
    [ -f "$ROOT/out/ksef/KSeF_ValraNex.exe" ] || { install; build; }
    services
    case "$prog" in
      main) exec mono "$ROOT/out/Program.exe" "$@" ;;
      ksef) exec mono "$ROOT/out/ksef/KSeF_ValraNex.exe" "$@" ;;
      sms)  exec mono "$ROOT/out/SMSwysylka/program.exe" "$@" ;;
      *) echo "usage: ./run.sh start main|ksef|sms [ARGS]" >&2; exit 2 ;;
    esac
    ;;
  *) sed -n '2,5p' "$0"; exit 2 ;;
esac
