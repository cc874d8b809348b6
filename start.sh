#!/bin/bash
# Starts NORNEREN here: builds it, starts the SQL Server stand-in on 127.0.0.1,1433 when nothing
# listens there, creates the company list (NORNEREN_Global) and one company database
# (NORNEREN_Demo from CompanyDatabase.sql and CompanyDemoData.sql, login admin / admin) when they do not exist yet, then starts the program.
set -e
cd "$(dirname "$0")"
dotnet build NORNEREN.sln -nologo -v q -clp:ErrorsOnly
data="${NORNEREN_DATA:-$HOME/.local/share/NORNEREN/databases}"
server=$(ls -d stubs/SqlServer/bin/*/net10.0/SqlServer.dll | head -1)
mkdir -p "$data"
if [ ! -f "$data/norneren_global.sqlite" ]; then
    seed=$(mktemp)
    echo "INSERT INTO tblCompanyDatabases (Company_Name, Company_DB_Name, Company_DB_Username, Company_DB_Password, SQL_Server_Address, SQL_Mode) VALUES ('NORNEREN Demo', 'NORNEREN_Demo', 'sa', 'norneren', '', 'MSSQL')" > "$seed"
    dotnet "$server" --data "$data" --script NORNEREN_Global src/Database/GlobalDatabase.sql --script NORNEREN_Global "$seed"
fi
if [ ! -f "$data/norneren_demo.sqlite" ]; then
    # The settings that name folders: the blank report files beside the program, and a common documents folder.
    reports="$PWD/src/bin/Debug/net48/Reports" documents="$data/documents"
    mkdir -p "$documents/Rendered" "$documents/temp"
    seed=$(mktemp)
    echo "INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', '${reports//\'/\'\'}'), ('Com Documents Path', '${documents//\'/\'\'}')" > "$seed"
    dotnet "$server" --data "$data" --script NORNEREN_Demo src/Database/CompanyDatabase.sql --script NORNEREN_Demo src/Database/CompanyDemoData.sql --script NORNEREN_Demo "$seed"
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    nohup dotnet "$server" --port 1433 --data "$data" > "$data/sqlserver.log" 2>&1 &
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
fi
# The program is British (pounds, VAT).
export LC_ALL=en_GB.UTF-8
exec env MONO_IOMAP=all FONTCONFIG_FILE="$PWD/fonts.conf" mono src/bin/Debug/net48/NORNEREN.exe
